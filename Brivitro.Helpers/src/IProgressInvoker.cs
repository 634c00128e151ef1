/*
 * Callbacks that update a wait form's label and advance its progress bar.
 */
namespace Brivitro.Helpers
{
    public interface IProgressInvoker
    {
        void ChangeWaitFormLabel(string label);
        void StepProgressWaitForm(int progressSteps);
        void StepProgressWaitForm(int minorActionStep, string label);
        void StepProgressWaitForm();
    }
}
