/*
 * Runs a background AutoRunTask as a Windows service and reports its start and stop in the event
 * log. OnStart creates and starts the task, and OnStop ends it. The m_AutoRun field links the two
 * calls, and a null field means no task is running. If Start returns false, the task is ended and
 * cleared, and an exception is thrown so the service does not start.
 */
using System;
using System.ComponentModel;
using McTimeLib;
using McCommon;

namespace McTimeService
{
    public class McTimeService : System.ServiceProcess.ServiceBase
    {
        private McTimeLib.AutoRunTask m_AutoRun = null;
        private System.ComponentModel.IContainer components;

        public McTimeService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                m_AutoRun = new McTimeLib.AutoRunTask();
                if (m_AutoRun.Start())
                {
                    // 常駐サービスを開始できたのでイベントログに書き込んでおく
                    EventLog.WriteEntry("AUTO Batch Task has been started.", System.Diagnostics.EventLogEntryType.Information);
                }
                else
                {
                    // Ending the failed task lets it release whatever it set up, and clearing the
                    // field keeps OnStop from ending it a second time.
                    m_AutoRun.End();
                    m_AutoRun = null;
                    throw new ApplicationException("Failed to start AUTO batch task. (See the log file for details.)");
                }
            }
            catch (Exception e)
            {
                // Every failure, including the one thrown just above, is traced and then rethrown,
                // so the service controller reports that the start failed.
                MyError.WriteTraceLog(e);
                throw e;
            }
        }

        protected override void OnStop()
        {
            if (m_AutoRun != null)
            {
                m_AutoRun.End();
                m_AutoRun = null;
            }
            EventLog.WriteEntry("AUTO Batch Task has been terminated.", System.Diagnostics.EventLogEntryType.Information);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.ServiceName = "LogDownloadService";
		}
    }
}
