using System.Drawing;

namespace Brivitro.App.Tools.ERD.Canvas
{
    /// <summary>
    /// Something drawn on the ERD canvas. Output names the target a diagram is rendered for.
    /// </summary>
    public abstract class CanvasObject
    {
        public enum Output
        {
            Image
        }

        public abstract void Draw(Graphics graphics);
    }
}
