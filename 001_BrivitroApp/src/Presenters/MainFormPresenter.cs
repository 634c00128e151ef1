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
        private readonly IMetaselvaTixtorUserControl metaselvaTixtorUserControl;
        private readonly IMetaselvaTixtorUserControlProvider metaselvaTixtorUserControlProvider;
        private readonly IMapper mapper;

        public MainFormPresenter(IMainForm view, IMetaselvaTixtorUserControl metaselvaTixtorUserControl,
            IMetaselvaTixtorUserControlProvider metaselvaTixtorUserControlProvider, IMapper mapper)
        {
            this.metaselvaTixtorUserControl = metaselvaTixtorUserControl;
            this.metaselvaTixtorUserControlProvider = metaselvaTixtorUserControlProvider;
            this.mapper = mapper;
            BindView(view);
        }

        protected override void BindEvents()
        {
            View.AddDataDomain += AddDataDomain;
            View.AddBusinessDomain += AddBusinessDomain;
            View.AddGlossary += AddManualGlossary;
            View.AddManualDatabase += AddManualDatabase;
            View.AddManualReporting += AddManualReporting;
        }

        public void SetFormParameters(StartForm startForm, IUrlProtocolService urlProtocolService)
        {
            metaselvaTixtorUserControlProvider.MainControl = metaselvaTixtorUserControl;
            View.SetParameters(startForm, urlProtocolService, metaselvaTixtorUserControl, mapper);
        }

        public void AddManualGlossary()
        {
            metaselvaTixtorUserControl.AddGlossary();
        }

        public void AddBusinessDomain()
        {
            metaselvaTixtorUserControl.AddBusinessDomain();
        }

        public void AddManualReporting()
        {
            metaselvaTixtorUserControl.AddManualReporting();
        }

        public void AddManualDatabase()
        {
            metaselvaTixtorUserControl.AddManualDatabase();
        }

        public void AddDataDomain()
        {
            metaselvaTixtorUserControl.AddDataDomain();
        }

        public void OpenFromUrlProtocol()
        {
            metaselvaTixtorUserControl.OpenNodeFromUrlProtocol();
        }

        public override void Dispose()
        {
            View.AddDataDomain -= AddDataDomain;
            View.AddBusinessDomain -= AddBusinessDomain;
            View.AddGlossary -= AddManualGlossary;
            View.AddManualDatabase -= AddManualDatabase;
            View.AddManualReporting -= AddManualReporting;
            base.Dispose();
        }
    }
}
