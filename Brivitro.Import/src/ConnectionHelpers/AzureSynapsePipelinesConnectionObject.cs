/*
 * Lazily builds and caches Azure clients that share one interactive browser credential: an
 * ArmClient for resource management and five Synapse artifact clients (pipelines, linked services,
 * datasets, data flows, pipeline runs) bound to the development endpoint. Each getter creates its
 * client on first use and returns the same instance afterwards. DevelopmentEndpointUrl must be set
 * before the first Get…Client call, and a client keeps the URL it was built with, so changing the
 * property later does not affect clients already created.
 */
using Azure.Analytics.Synapse.Artifacts;
using Azure.Identity;
using Azure.ResourceManager;
using System;

namespace Brivitro.Import.ConnectionHelpers;

public class AzureSynapsePipelinesConnectionObject
{
    private ArmClient armClient;
    public ArmClient ArmClient
    {
        get
        {
            // Goes through the InteractiveBrowserCredential property, so the ArmClient shares the
            // same credential instance as the artifact clients.
            armClient ??= new ArmClient(InteractiveBrowserCredential);

            return this.armClient;
        }
    }
    
    private InteractiveBrowserCredential interactiveBrowserCredential;
    public InteractiveBrowserCredential InteractiveBrowserCredential
    {
        get
        {
            // With UseEmbeddedWebView false, sign-in opens in the system browser instead of an
            // embedded web view.
            interactiveBrowserCredential ??= new InteractiveBrowserCredential(new InteractiveBrowserCredentialOptions()
            {
                BrowserCustomization = new()
                {
                    UseEmbeddedWebView = false
                }
            });
            
            return this.interactiveBrowserCredential;
        }
    }
    
    public string DevelopmentEndpointUrl { get; set; }
    
    private PipelineClient pipelineClient;
    public PipelineClient GetPipelineClient()
    {
        // new Uri throws if DevelopmentEndpointUrl is null or not an absolute URI; nothing is
        // cached on failure, so a later call retries.
        pipelineClient ??= new(new Uri(DevelopmentEndpointUrl), InteractiveBrowserCredential);
        
        return pipelineClient;
    }
    
    private LinkedServiceClient linkedServiceClient;
    public LinkedServiceClient GetLinkedServiceClient()
    {
        linkedServiceClient ??= new(new Uri(DevelopmentEndpointUrl), InteractiveBrowserCredential);
        
        return linkedServiceClient;
    }
    
    private DatasetClient datasetClient;
    public DatasetClient GetDatasetClient()
    {
        datasetClient ??= new(new Uri(DevelopmentEndpointUrl), InteractiveBrowserCredential);
        
        return datasetClient;
    }
    
    private DataFlowClient dataFlowClient;
    public DataFlowClient GetDataFlowClient()
    {
        dataFlowClient ??= new(new Uri(DevelopmentEndpointUrl), InteractiveBrowserCredential);
        
        return dataFlowClient;
    }
    
    private PipelineRunClient pipelineRunClient;
    public PipelineRunClient GetPipelineRunClient()
    {
        pipelineRunClient ??= new(new Uri(DevelopmentEndpointUrl), InteractiveBrowserCredential);
        
        return pipelineRunClient;
    }
}
