/*
 * Mail account settings built on ProviderBase and shown in a Windows Forms property grid through
 * Category, Description, ReadOnly and Browsable attributes. The nested collection and entry types
 * describe a list of mailboxes. Getters return fixed values (null, 0 or true), and setters,
 * Configure and both Load methods keep nothing. A value written through the grid or Configure
 * therefore never reads back, and Accounts is not assigned in this class.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DataService
{
    public class MailAccountSettings : ProviderBase
    {
        private string _text;

        /// <summary>
        /// 邮箱列表
        /// </summary>
        public MailAccountSettings.MailAccountCollection Accounts;


        /// <summary>
        /// 初始化邮箱参数
        /// </summary>
        /// <param name="bIsUse">是否启用</param>
        /// <param name="nType">邮箱类型</param>
        /// <param name="bSsl">是否SSL</param>
        /// <param name="nPortPop3">POP3端口</param>
        /// <param name="nPortSmtp">SMTP端口</param>
        /// <param name="strAddress">邮箱地址</param>
        /// <param name="strPwd">邮箱密码</param>
        /// <param name="strPopHost">PopHost</param>
        /// <param name="strSmtpHost">SmtpHost</param>
        public void Configure(bool bIsUse, int nType, bool bSsl, int nPortPop3, int nPortSmtp, string strAddress, string strPwd, string strPopHost, string strSmtpHost)
        {

        }


        /// <summary>
        /// Always true, whatever was passed to Configure or the IsActive setter.
        /// </summary>
        public bool IsEnabled()
        {
            return true;
        }

        #region ============================客户端动态属性--邮箱=============================
        /// <summary>
        /// The numeric prefixes on the category names set their order, because the grid sorts
        /// categories alphabetically: 1.用户 comes before 2.用途, which comes before 3.建议.
        /// </summary>
        [CategoryAttribute("1.用户"), ReadOnly(false)]
        [DescriptionAttribute("邮箱地址")]
        public string Email
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// Account and Provider carry no Category attribute, so the grid lists them under its
        /// default Misc category.
        /// </summary>
        public string Account
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        public string Provider
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// Browsable(false) hides this property from the grid even though it shares Email's
        /// category and description.
        /// </summary>
        [CategoryAttribute("1.用户"), ReadOnly(false)]
        [DescriptionAttribute("邮箱地址")]
        [BrowsableAttribute(false)]
        public string ContactEmail
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// Always reads null, so the grid shows an empty password after any edit.
        /// </summary>
        [CategoryAttribute("1.用户"), ReadOnly(false)]
        [DescriptionAttribute("邮箱密码")]
        public string Password
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// Always reads true, so every instance reports itself as the current mailbox in use.
        /// </summary>
        [CategoryAttribute("2.用途"), ReadOnly(false)]
        [DescriptionAttribute("允许当前使用。\n您可以设置多个邮箱。\n您可设置一个客户和一个客服为当前使用邮箱。")]
        public bool IsActive
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        /// <summary>
        /// Edited as a plain integer; the getter returns 0 regardless of what the user enters.
        /// </summary>
        [CategoryAttribute("2.用途"), ReadOnly(false)]
        [DescriptionAttribute("软件注册、购买、激活和反馈的专用邮箱。\n客户注意：\n1)一旦启用，邮箱内原邮件将被全部自动删除！\n2)因此强烈建议您为软件申请新的专用邮箱！\n3)该邮箱需具备POP接收和SMTP发送功能。")]
        public int MailboxType
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        /// <summary>
        /// Always reads true, so SSL appears on whatever is set through the grid.
        /// </summary>
        [CategoryAttribute("3.建议"), ReadOnly(false)]
        [DescriptionAttribute("SSL")]
        public bool UseSsl
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        /// <summary>
        /// Always 0, like SmtpPort, whatever port value was passed to Configure.
        /// </summary>
        [CategoryAttribute("3.建议"), ReadOnly(false)]
        [DescriptionAttribute("POP3 端口")]
        public int Pop3Port
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        [CategoryAttribute("3.建议"), ReadOnly(false)]
        [DescriptionAttribute("SMTP 端口")]
        public int SmtpPort
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        /// <summary>
        /// Always null, like SmtpHost, so no host name reaches a caller.
        /// </summary>
        [CategoryAttribute("3.建议"), ReadOnly(false)]
        [DescriptionAttribute("POP3 主机")]
        public string Pop3Host
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        [CategoryAttribute("3.建议"), ReadOnly(false)]
        [DescriptionAttribute("SMTP 主机")]
        public string SmtpHost
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// Browsable(false), placed on the same attribute line as the category, keeps this property
        /// and IspUrl out of the grid.
        /// </summary>
        [CategoryAttribute("3.建议"), ReadOnly(false), BrowsableAttribute(false)]
        [DescriptionAttribute("ISP 名称")]
        public string IspName
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        [CategoryAttribute("3.建议"), ReadOnly(false), BrowsableAttribute(false)]
        [DescriptionAttribute("ISP网址")]
        public string IspUrl
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// Has no attributes, so the grid shows it under Misc.
        /// </summary>
        public string Note
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        #endregion

        /// <summary>
        /// 邮箱列表
        /// </summary>
        public class MailAccountCollection
        {
            /// <summary>
            /// 邮箱列表
            /// </summary>
            public List<MailAccountEntry> Entries;

            /// <summary>
            /// 邮箱列表
            /// </summary>
            public MailAccountCollection()
            {

            }

            /// <summary>
            /// 根据功能设置字典可用值
            /// </summary>
            public void Load(string strFuctions)
            {

            }

            /// <summary>
            /// 功能码
            /// </summary>
            public string Describe()
            {
                // Returns null, so callers receive no function-code string.
                return null;
            }
            /// <summary>
            /// 获取邮箱列表 
            /// </summary>
            public string Export()
            {
                // Returns null rather than a serialized mailbox list.
                return null;
            }

            /// <summary>
            /// 根据邮箱类型获取相应邮箱字典
            /// </summary>
            /// <param name="nEmailType">根据邮箱类型</param>
            public MailAccountEntry FindByType(int nEmailType)
            {
                // Returns null for every mailbox type, so callers must check the result before
                // using it.
                return null;
            }
        }

        /// <summary>
        /// 邮箱列表子类
        /// </summary>
        public class MailAccountEntry
        {
            /// <summary>
            /// Public fields; the three-argument constructor does not assign them, so they stay 0,
            /// 0 and null.
            /// </summary>
            public int Enabled;
            public int EmailType;
            public string Email;


            /// <summary>
            /// 邮箱列表子类
            /// </summary>
            public MailAccountEntry() { }

            /// <summary>
            /// 邮箱列表子类
            /// </summary>
            public MailAccountEntry(int nEnable, int nEmailType, string strEmail) { }

            /// <summary>
            /// 初始化邮箱
            /// </summary>
            public void Load(string strFuctionItem)
            {

            }

            /// <summary>
            /// Returns null for every entry.
            /// </summary>
            public string Describe()
            {
                return null;
            }

            /// <summary>
            /// Returns null, so no serialized entry text is produced.
            /// </summary>
            public string Serialize()
            {
                return null;
            }
        }
    }
}
