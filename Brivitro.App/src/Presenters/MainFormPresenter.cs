/*
 * Presents the main window. Construction binds the view, and BindEvents routes the window's five
 * add events to methods that each forward to the one metadata editor control. SetFormParameters
 * hands that same control to the provider and then to the view. Dispose detaches exactly the
 * handlers that BindEvents attached.
 */
using AutoMapper;
using Brivitro.App.Forms;
using Brivitro.App.Tools.URLProtocol;
using Brivitro.App.UserControls.WindowControls;

namespace Brivitro.App.Presenters
{
    /// <summary>
    /// Presenter of the main window: gives the window the main metadata control and passes the
    /// window's add requests on to that control.
    /// </summary>
    public class MainFormPresenter : BasePresenter<IMainForm>, IMainFormPresenter
    {
        /// <summary>
        /// Every add method and OpenFromUrlProtocol forward to this single instance.
        /// </summary>
        private readonly IMetadataEditorUserControl metadataEditorUserControl;
        private readonly IMetadataEditorUserControlProvider metadataEditorUserControlProvider;
        private readonly IMapper mapper;

        public MainFormPresenter(IMainForm view, IMetadataEditorUserControl metadataEditorUserControl,
            IMetadataEditorUserControlProvider metadataEditorUserControlProvider, IMapper mapper)
        {
            this.metadataEditorUserControl = metadataEditorUserControl;
            this.metadataEditorUserControlProvider = metadataEditorUserControlProvider;
            this.mapper = mapper;
            // BindView runs last, so anything it triggers sees the fields already assigned.
            BindView(view);
        }

        protected override void BindEvents()
        {
            // Note that the view's AddGlossary event goes to AddManualGlossary.
            View.AddDataDomain += AddDataDomain;
            View.AddBusinessDomain += AddBusinessDomain;
            View.AddGlossary += AddManualGlossary;
            View.AddManualDatabase += AddManualDatabase;
            View.AddManualReporting += AddManualReporting;
        }

        public void SetFormParameters(StartForm startForm, IUrlProtocolService urlProtocolService)
        {
            // The provider receives the control before the view gets its parameters.
            metadataEditorUserControlProvider.MainControl = metadataEditorUserControl;
            View.SetParameters(startForm, urlProtocolService, metadataEditorUserControl, mapper);
        }

        public void AddManualGlossary()
        {
            metadataEditorUserControl.AddGlossary();
        }

        public void AddBusinessDomain()
        {
            metadataEditorUserControl.AddBusinessDomain();
        }

        public void AddManualReporting()
        {
            metadataEditorUserControl.AddManualReporting();
        }

        public void AddManualDatabase()
        {
            metadataEditorUserControl.AddManualDatabase();
        }

        public void AddDataDomain()
        {
            metadataEditorUserControl.AddDataDomain();
        }

        /// <summary>
        /// No view event is bound to this method, so it runs only when a caller invokes it
        /// directly.
        /// </summary>
        public void OpenFromUrlProtocol()
        {
            metadataEditorUserControl.OpenNodeFromUrlProtocol();
        }

        public override void Dispose()
        {
            // This list must mirror BindEvents. An event added there without a matching line here
            // stays attached after disposal.
            View.AddDataDomain -= AddDataDomain;
            View.AddBusinessDomain -= AddBusinessDomain;
            View.AddGlossary -= AddManualGlossary;
            View.AddManualDatabase -= AddManualDatabase;
            View.AddManualReporting -= AddManualReporting;
            base.Dispose();
        }
    }
}
