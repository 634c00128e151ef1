// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Rest;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>Client for the Data Factory management API.</summary>
    public class DataFactoryManagementClient
    {
        public DataFactoryManagementClient(ServiceClientCredentials credentials)
        {
            // A null credentials argument is stored as given in this stub, whereas the generated
            // Data Factory client throws ArgumentNullException.
            Credentials = credentials;
            Factories = new FactoriesOperations(this);
            Pipelines = new PipelinesOperations(this);
            Datasets = new DatasetsOperations(this);
            LinkedServices = new LinkedServicesOperations(this);
            DataFlows = new DataFlowsOperations(this);
            GlobalParameters = new GlobalParametersOperations(this);
            PipelineRuns = new PipelineRunsOperations(this);
            ActivityRuns = new ActivityRunsOperations(this);
        }

        public ServiceClientCredentials Credentials { get; private set; }

        public string SubscriptionId { get; set; }

        public IFactoriesOperations Factories { get; private set; }

        public IPipelinesOperations Pipelines { get; private set; }

        public IDatasetsOperations Datasets { get; private set; }

        public ILinkedServicesOperations LinkedServices { get; private set; }

        public IDataFlowsOperations DataFlows { get; private set; }

        public IGlobalParametersOperations GlobalParameters { get; private set; }

        public IPipelineRunsOperations PipelineRuns { get; private set; }

        public IActivityRunsOperations ActivityRuns { get; private set; }
    }
}
