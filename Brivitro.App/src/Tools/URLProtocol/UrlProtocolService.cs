/*
 * Lets one process own link handling, using a named system mutex as the ownership token and the
 * pipe client and server to pass links between processes. ManageUrlProtocolCommunication is called
 * once. It returns true only when this process forwarded its link to another instance, and false
 * when this process becomes, or waits to become, the listener.
 */
using Google.Api.Gax;
using H.Pipes;
using H.Pipes.Args;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Tools.URLProtocol
{
    public class UrlProtocolService : IUrlProtocolService, IDisposable
    {
        private Mutex mutex;
        private readonly IUrlProtocolPipeClient urlProtocolPipeClient;
        private readonly IUrlProtocolPipeServer urlProtocolPipeServer;

        public UrlProtocolService(IUrlProtocolPipeClient urlProtocolPipeClient, IUrlProtocolPipeServer urlProtocolPipeServer)
        {
            this.urlProtocolPipeClient = urlProtocolPipeClient;
            this.urlProtocolPipeServer = urlProtocolPipeServer;
        }

        public void Dispose()
        {
            // The mutex is created only by ManageUrlProtocolCommunication, so it may still be null
            // here.
            mutex?.Dispose();
            GC.SuppressFinalize(this);
        }

        public bool ManageUrlProtocolCommunication(bool runnedFromUrlProtocol)
        {
            // Every instance opens the same mutex through the shared name; it is created without
            // being acquired.
            mutex = new Mutex(false, "Brivitro-UrlProtocol-Mutex");

            if (runnedFromUrlProtocol)
            {
                try
                {
                    // CASE: multiple Brivitro app instances are running (mutex exists)
                    if (!TryOpeningMutex(mutex, 2))
                    {
                        // send message with url protocol arguments to the other one instance
                        urlProtocolPipeClient.SendMessageAsync().WaitWithUnwrappedExceptions();
                        // Tells the caller that the link went to the running instance.
                        return true;
                    }
                    // CASE: only one instance is running
                    ListenForUrlProtocol(mutex, alreadyGetMutex: true);
                }
                catch (AbandonedMutexException)
                {
                    // AbandonedMutexException will be thrown if first instance of app terminated abnormally, but in this
                    // case we want to execute new process as well and ignore this exception
                    ListenForUrlProtocol(mutex, alreadyGetMutex: true);
                }
            }
            else
            {
                // listen for urlprotocol
                ListenForUrlProtocol(mutex, alreadyGetMutex: false);
            }
            return false;
        }

        private bool TryOpeningMutex(Mutex mutex, int timeout)
        {
            try
            {
                // Returns whether ownership was gained within timeout milliseconds: 2 gives a
                // near-immediate check, and -1 waits without limit.
                return mutex.WaitOne(timeout, false);
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex is still handed to the waiting thread, so it counts as
                // acquired.
                return true;
            }
        }

        private void ListenForUrlProtocol(Mutex mutex, bool alreadyGetMutex)
        {
            // LongRunning asks for a dedicated thread, since the task waits on the mutex and then
            // on a server that never returns.
            Task.Factory.StartNew(() =>
            {
                bool mutexCaptured = false;
                try
                {
                    if (alreadyGetMutex)
                    {
                        mutexCaptured = true;
                    }
                    else
                    {
                        // A process not started from a link blocks here until the current owner
                        // releases the mutex, so only the owner hosts the pipe server.
                        mutexCaptured = TryOpeningMutex(mutex, -1);
                    }
                    urlProtocolPipeServer.CreateServerAndWaitForMessageAsync().WaitWithUnwrappedExceptions();
                }
                finally
                {
                    if (mutexCaptured)
                    {
                        mutex.ReleaseMutex();
                    }
                }
            }, TaskCreationOptions.LongRunning);
        }

        public async Task OpenFromUrlProtocolAsync(string urlString)
        {
            await urlProtocolPipeServer.OpenFromUrlProtocolAsync(urlString);
        }
    }
}
