/*
 * Entry point that hands one McTimeService instance to the service controller and blocks until the
 * service stops.
 */
namespace McTimeService
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        static void Main()
        {
            System.ServiceProcess.ServiceBase.Run(new System.ServiceProcess.ServiceBase[] { new McTimeService() });
        }
    }
}
