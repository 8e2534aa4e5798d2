/*
 * Checks an address against a regular expression and, when it fits, opens the phone's mail
 * composer prefilled with recipient, subject and body; the boolean result tells the caller whether
 * the composer was shown.
 */
using System.Text.RegularExpressions;
using Microsoft.Phone.Tasks;

namespace PhoneMusicKiller.Unit
{
    /// <summary>
    /// 发送邮件类
    /// </summary>
    public class SendEmail
    {
        /// <summary>
        /// 如果验证邮箱成功，发送该邮件。
        /// </summary>
        /// <param name="EmailAddress">邮箱地址</param>
        /// <param name="EmailSubject">邮件主题</param>
        /// <param name="EmailContent">邮件内容</param>
        /// <returns></returns>
        public bool SendEmailFrom(string EmailAddress, string EmailSubject, string EmailContent)
        {
            EmailComposeTask emailComposeTask = new EmailComposeTask();
            // A rejected address returns false without showing anything; a null address makes
            // Regex.IsMatch throw instead.
            if (CheckEmail(EmailAddress))
            {
                emailComposeTask.To = EmailAddress;
                emailComposeTask.Subject = EmailSubject;
                emailComposeTask.Body = EmailContent;
                emailComposeTask.Show();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 验证邮箱格式
        /// </summary>
        /// <param name="EmailAddress">邮箱地址</param>
        /// <returns>是否合法</returns>
        private bool CheckEmail(string EmailAddress)
        {
            string strRegex = @"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace;
            Regex re = new Regex(strRegex, options);
            if (re.IsMatch(EmailAddress))
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }
    }
}
