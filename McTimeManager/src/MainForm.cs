/*
 * Shows the state of the log download service in a small fixed window and lets the user stop or
 * restart it. The constructor builds the label and two buttons in code, and the Load event fills
 * the label. Both button handlers end by reading the status again through HTTPManager, so the
 * label shows whatever the stop or start calls left behind.
 */
using System;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;

namespace McTimeManager
{
    /// <summary>
    /// メイン画面
    /// ログダウンロードサービスの状態を表示し、停止・再起動する。
    /// </summary>
    internal class MainForm : Form
    {
        private Label m_lblStatus;

        public MainForm()
        {
            this.Text = Application.ProductName;
            // Two 140-pixel buttons at x 12 and x 168 end at 308, which leaves the same 12-pixel
            // margin on the right of the 320-pixel client area.
            this.ClientSize = new Size(320, 100);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;

            m_lblStatus = new Label();
            m_lblStatus.Location = new Point(12, 15);
            m_lblStatus.AutoSize = true;

            Button btnStop = new Button();
            btnStop.Text = "停止";
            btnStop.Location = new Point(12, 55);
            btnStop.Size = new Size(140, 30);
            btnStop.Click += new EventHandler(btnStop_Click);

            Button btnRestart = new Button();
            btnRestart.Text = "再起動";
            btnRestart.Location = new Point(168, 55);
            btnRestart.Size = new Size(140, 30);
            btnRestart.Click += new EventHandler(btnRestart_Click);

            this.Controls.AddRange(new Control[] { m_lblStatus, btnStop, btnRestart });
            this.Load += new EventHandler(MainForm_Load);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            ShowStatus();
        }

        // サービスの状態をリソースの文言で表示する
        private void ShowStatus()
        {
            try
            {
                ServiceControllerStatus status = HTTPManager.GetServiceStatus();
                // The key is built from the enum name, so Running reads SERVICE_STATUS_Running; a
                // key missing from the resources gives null and an empty label.
                m_lblStatus.Text = Properties.Resources.ResourceManager.GetString("SERVICE_STATUS_" + status, Properties.Resources.Culture);
            }
            catch (Exception ex)
            {
                m_lblStatus.Text = "";
                Util.MsgBox_NG(ex.Message);
            }
        }

        // 確認の上、サービスを停止する
        private void btnStop_Click(object sender, EventArgs e)
        {
            if (Util.MsgBox_YESNO(Properties.Resources.STOP_SERVICE_CONFIRM) == DialogResult.Yes)
            {
                if (!HTTPManager.StopService(30))
                {
                    Util.MsgBox_NG(Properties.Resources.STOP_SERVICE_ERROR);
                }
            }
            // Runs even when the user answers No, so the label is refreshed in either case.
            ShowStatus();
        }

        // サービスを再起動し、設定を読み直させる
        private void btnRestart_Click(object sender, EventArgs e)
        {
            // && skips StartService when stopping fails, and either failure shows the same error;
            // unlike Stop, no confirmation is asked.
            if (HTTPManager.StopService(30) && HTTPManager.StartService())
            {
                Util.MsgBox_OK(Properties.Resources.UPDATE_SUCCESS);
            }
            else
            {
                Util.MsgBox_NG(Properties.Resources.RESTART_SERVICE_ERROR);
            }
            ShowStatus();
        }
    }
}
