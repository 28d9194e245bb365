/*
 * Sends an error report by email: an HTML table of environment details, optional user contact
 * details, a generated mail id and a zipped copy of the file given to the constructor. The
 * constructor builds the message and reads the recipient from cfg.ini next to the executable.
 * AddUserExtraProblem may be called before SendErrorInfo, which builds the body and attachment,
 * sends, and then disposes the message. CheckNetWork separately pings the SMTP host.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using EnvirCollector;
using FCollector;
using ICSharpCode.SharpZipLib.Zip;


namespace WareSetter.Function
{
    public class ErrorFeedback
    {

        /// <summary>
        /// Created once in the constructor and disposed at the end of SendErrorInfo, so each
        /// instance supports a single send attempt.
        /// </summary>
        private MailMessage mailMsg;
        private String filePath;
        /// <summary>
        /// Set by WriteMailContents to the zip created in the startup folder, and read by
        /// SendErrorInfo afterwards.
        /// </summary>
        private String tempFilePath;
        private String userEmail;
        private String userName;
        private String userAddresss;
        private String userPhone;
        private String problem;

        /// <summary>
        /// Fields start as String.Empty so that the empty checks in WriteMailContents skip any user
        /// details that were never supplied.
        /// </summary>
        public ErrorFeedback(String FilePath)
        {
            userEmail = String.Empty;
            userName = String.Empty;
            userAddresss = String.Empty;
            userPhone = String.Empty;
            filePath = String.Empty;
            problem = String.Empty;
            tempFilePath = String.Empty;

            filePath = FilePath;
            InitMailMessage();
        }

        /// <summary>
        /// Only sender, recipient and subject are set here; the body and attachment are added later
        /// by WriteMailContents.
        /// </summary>
        private void InitMailMessage()
        {
            mailMsg = new MailMessage();
            mailMsg.From = new MailAddress("feedback@mail.example", "WareSetter");
            string strToEmail = GetErrReceiveEmail();
            mailMsg.To.Add(new MailAddress(strToEmail));
            mailMsg.Subject = "WareSetter_ExceptionLog";
            mailMsg.SubjectEncoding = Encoding.Default;
        }

        /// <summary>
        /// Stores the values for WriteMailContents. Any argument passed as an empty string leaves
        /// its row out of the mail body.
        /// </summary>
        public void AddUserExtraProblem(String email, String name, String address, String phone, String problem)
        {
            this.userEmail = email;
            this.userName = name;
            this.userAddresss = address;
            this.userPhone = phone;
            this.problem = problem;
        }

        public bool SendErrorInfo()
        {
            System.Net.Mail.SmtpClient smtpClient = new SmtpClient();
            smtpClient.Host = "smtp.163.com";
            smtpClient.UseDefaultCredentials = true;// 如果使用默认的凭据发送SMTP请求，请设置为true。如果SMTP主机强制使用特定的凭据，则设置为false。
            smtpClient.Credentials = new NetworkCredential("feedback@mail.example", "<SMTP_PASSWORD>");
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            // This runs outside the try block, so any exception from building the body or from
            // zipping the file reaches the caller instead of the SmtpException handler.
            WriteMailContents();

            try
            {
                // The finally block still runs after this return, so the message is disposed on
                // success too.
                smtpClient.Send(mailMsg);
                return true;
            }
            catch (SmtpException ex)
            {
                // Only SmtpException is caught here, and the user is shown its status code and
                // message; other exception types propagate after finally.
                MessageBox.Show("您的邮件发送失败，错误原因可能是：" + ex.StatusCode + "：" + ex.Message);
            }
            finally
            {
                // Disposing the MailMessage also disposes its attachments, which releases the zip
                // file handle so the delete below can succeed.
                mailMsg.Dispose();
                smtpClient = null;
            }
            // This point is reached only when SmtpException was caught, because the success path
            // has already returned true.
            if (System.IO.File.Exists(tempFilePath))
            {
                System.IO.File.Delete(tempFilePath);
            }
            return false;
        }

        /// <summary>
        /// Text is appended directly into the HTML without escaping. Fixed rows come first, then
        /// the optional problem and contact rows, then the mail id, and finally an outer row
        /// holding the account name and the timestamp.
        /// </summary>
        private void WriteMailContents()
        {
            string content = string.Empty;
            content += "<table>";
            content += "<tr>";
            content += "<td><table align='center' border=2 bgcolor=white width='300' style='SCROLLBAR-FACE-COLOR: #009900;'>";

            content += "<tr>";
            content += "<td colspan=2 bgcolor=gray align=left>";
            content += "<span>软件版本：</span>" + Application.ProductVersion;
            content += "</td>";
            content += "</tr>";

            content += "<tr>";
            content += "<td colspan=2 bgcolor=gray align=left>";
            content += "<span>操作系统：</span>" + EnvirCollector.Function.ComputerInfo.OS_Caption; ;
            content += "</td>";
            content += "</tr>";

            content += "<tr>";
            content += "<td colspan=2 bgcolor=gray align=left>";
            content += "<span>系统位数：</span>" + EnvirCollector.Function.ComputerInfo.ProcessorArchitecture;
            content += "</td>";
            content += "</tr>";

            content += "<tr>";
            content += "<td colspan=2 bgcolor=gray align=left>";
            content += "<span>系统版本：</span>" + EnvirCollector.Function.ComputerInfo.Os_Version;
            content += "</td>";
            content += "</tr>";

            content += "<tr>";
            content += "<td colspan=2 bgcolor=gray align=left>";
            content += "<span>.Net 版本：</span>" + System.Environment.Version.Major.ToString("0");
            content += "</td>";
            content += "</tr>";

            // A null problem passes this check and adds an empty description row, because null is
            // not equal to string.Empty.
            if (problem != string.Empty)
            {
                content += "<tr>";
                content += "<td colspan=2 bgcolor=white align=left>";
                content += "<span>问题描述</span><br>" + "<span>" + problem + "</span>";
                content += "</td>";
                content += "</tr>";
            }

            if (userName != String.Empty)
            {
                content += "<tr>";
                content += "<td colspan=2 bgcolor=gray align=left>";
                content += "<span>用户姓名：</span>" + userName;
                content += "</td>";
                content += "</tr>";
            }

            if (userEmail != String.Empty)
            {
                content += "<tr>";
                content += "<td colspan=2 bgcolor=gray align=left>";
                content += "<span>用户邮箱：</span>" + userEmail;
                content += "</td>";
                content += "</tr>";
            }

            if (userAddresss != String.Empty)
            {
                content += "<tr>";
                content += "<td colspan=2 bgcolor=gray align=left>";
                content += "<span>用户地址：</span>" + userAddresss;
                content += "</td>";
                content += "</tr>";
            }

            if (userPhone != String.Empty)
            {
                content += "<tr>";
                content += "<td colspan=2 bgcolor=gray align=left>";
                content += "<span>联系电话：</span>" + userPhone;
                content += "</td>";
                content += "</tr>";
            }

            content += "<tr>";
            content += "<td colspan=2 bgcolor=gray align=left>";
            // A new id is generated on each call, so two reports never reuse an id through this
            // method.
            content += "<span>邮件编号：</span>" + CreateEmailId();
            content += "</td>";
            content += "</tr>";

            content += "</table></td></tr>";

            content += "<tr>";
            content += "<td align=left>";
            content += "<span>用户名：" + EnvirCollector.Function.ComputerInfo.UserName + "</span>";
            // The date and time are in local time with a 24-hour clock, for example 2024-03-05
            // 14:07:09.
            content += "<span>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</span>";
            content += "</td></tr></table>";

            mailMsg.Body = content;
            mailMsg.IsBodyHtml = true;
            // Encoding.Default is the system's ANSI code page under .NET Framework, and the
            // subject uses the same encoding.
            mailMsg.BodyEncoding = Encoding.Default;

            //添加附件
            tempFilePath = Application.StartupPath + "\\" + DateTime.Now.ToString("dhhmm") + ".zip";
            // The zip name comes from the "dhhmm" format: day of month without padding, then a
            // 12-hour hour and minutes. On the 5th at 14:07 this gives 50207.zip, the same name as
            // at 02:07 on that day.
            ZipFileManager.CreateZip(filePath, tempFilePath);

            // Attachment opens the zip file, which stays in use until the message is disposed.
            Attachment data = new Attachment(tempFilePath);
            mailMsg.Attachments.Add(data);
        }

        /// <summary>
        /// The recipient is read from the section 邮件 and key 错误邮箱 in cfg.ini. A missing or empty
        /// value is replaced with the built-in address, which is also written back so later runs
        /// read it from the file.
        /// </summary>
        private String GetErrReceiveEmail()
        {
            FCollector.Functions.LastConfig lastCfg = new FCollector.Functions.LastConfig(Application.StartupPath + "\\cfg.ini");
            string errreceiveemail = "";
            errreceiveemail = lastCfg.LoadLastPara(null, "邮件", "错误邮箱");
            // Both the empty and the null branch store the same fallback address.
            if (errreceiveemail == "")
            {
                errreceiveemail = "errors@mail.example";
                lastCfg.INIWriteValue("邮件", "错误邮箱", errreceiveemail);
            }
            else if (errreceiveemail == null)
            {
                errreceiveemail = "errors@mail.example";
                lastCfg.INIWriteValue("邮件", "错误邮箱", errreceiveemail);
            }

            return errreceiveemail;
        }

        /// <summary>
        /// 根据随机GUID和当前时间生成本软件错误邮件的邮件id
        /// </summary>
        /// <returns>本软件错误邮件的邮件id</returns>
        private String CreateEmailId()
        {
            // Multiplies (byte + 1) over the 16 GUID bytes. Each factor is between 1 and 256, so
            // the product quickly exceeds long range and wraps, because the default context is
            // unchecked. If all bytes were 0, product would stay 1.
            long product = 1;
            Guid guid = Guid.NewGuid();
            byte[] bytes = guid.ToByteArray();
            for (int j = 0; j < bytes.Length; j++)
            {
                product *= ((byte)bytes.GetValue(j) + 1);
            }

            // Format x on a long prints two's complement for negative values, so a product smaller
            // than the current Ticks appears as 16 hex digits beginning with f.
            return string.Format("{0:x}", product - DateTime.Now.Ticks);
        }

        /// <summary>
        /// 测试网络是否连通
        /// </summary>
        /// <returns>是否连通</returns>
        public bool CheckNetWork()
        {
            bool check = false;
            Ping ping = new Ping();
            try
            {
                // This sends a single ping with the default timeout. Any status other than
                // Success, such as TimedOut, leaves check false.
                PingReply reply = ping.Send("smtp.163.com");
                if (reply.Status == IPStatus.Success)
                {
                    check = true;
                }
            }
            catch (PingException e)
            {
                // A PingException, for example from an unresolvable host, is written to the
                // console and the method returns false.
                Console.WriteLine(e.Message);
            }
            return check;
        }
    }
}
