/*
 * Mail account settings built on ProviderBase and shown in a Windows Forms property grid through
 * Category, Description, ReadOnly and Browsable attributes. The nested collection and entry types
 * describe a list of mailboxes. The properties keep what the grid or Configure sets, and the
 * mailbox list turns to and from text: entries "enabled,type,address" joined by ";".
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DataService
{
    public class MailAccountSettings : ProviderBase
    {
        private string _text;
        private string _email, _account, _provider, _contactEmail, _password, _pop3Host, _smtpHost, _ispName, _ispUrl, _note;
        private bool _isActive, _useSsl;
        private int _mailboxType, _pop3Port, _smtpPort;

        /// <summary>
        /// 邮箱列表
        /// </summary>
        public MailAccountSettings.MailAccountCollection Accounts = new MailAccountCollection();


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
            IsActive = bIsUse; MailboxType = nType; UseSsl = bSsl; Pop3Port = nPortPop3; SmtpPort = nPortSmtp;
            Email = strAddress; Password = strPwd; Pop3Host = strPopHost; SmtpHost = strSmtpHost;

        }


        /// <summary>
        /// Whether the mailbox is in use (IsActive, as Configure or the grid set it).
        /// </summary>
        public bool IsEnabled()
        {
            return _isActive;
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
            get { return _email; }
            set { _email = value; }
        }
        /// <summary>
        /// Account and Provider carry no Category attribute, so the grid lists them under its
        /// default Misc category.
        /// </summary>
        public string Account
        {
            get
            {
                return _account;
            }
            set
            {
                _account = value;
            }
        }
        public string Provider
        {
            get
            {
                return _provider;
            }
            set
            {
                _provider = value;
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
                return _contactEmail;
            }
            set
            {
                _contactEmail = value;
            }
        }
        /// <summary>
        /// Kept as typed; the grid shows it as plain text.
        /// </summary>
        [CategoryAttribute("1.用户"), ReadOnly(false)]
        [DescriptionAttribute("邮箱密码")]
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }
        /// <summary>
        /// Whether this is a current mailbox in use; IsEnabled reports it.
        /// </summary>
        [CategoryAttribute("2.用途"), ReadOnly(false)]
        [DescriptionAttribute("允许当前使用。\n您可以设置多个邮箱。\n您可设置一个客户和一个客服为当前使用邮箱。")]
        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                _isActive = value;
            }
        }
        /// <summary>
        /// Edited as a plain integer.
        /// </summary>
        [CategoryAttribute("2.用途"), ReadOnly(false)]
        [DescriptionAttribute("软件注册、购买、激活和反馈的专用邮箱。\n客户注意：\n1)一旦启用，邮箱内原邮件将被全部自动删除！\n2)因此强烈建议您为软件申请新的专用邮箱！\n3)该邮箱需具备POP接收和SMTP发送功能。")]
        public int MailboxType
        {
            get
            {
                return _mailboxType;
            }
            set
            {
                _mailboxType = value;
            }
        }
        /// <summary>
        /// Whether the mail servers are reached over SSL.
        /// </summary>
        [CategoryAttribute("3.建议"), ReadOnly(false)]
        [DescriptionAttribute("SSL")]
        public bool UseSsl
        {
            get
            {
                return _useSsl;
            }
            set
            {
                _useSsl = value;
            }
        }
        /// <summary>
        /// Set, like SmtpPort, by Configure or the grid.
        /// </summary>
        [CategoryAttribute("3.建议"), ReadOnly(false)]
        [DescriptionAttribute("POP3 端口")]
        public int Pop3Port
        {
            get
            {
                return _pop3Port;
            }
            set
            {
                _pop3Port = value;
            }
        }
        [CategoryAttribute("3.建议"), ReadOnly(false)]
        [DescriptionAttribute("SMTP 端口")]
        public int SmtpPort
        {
            get
            {
                return _smtpPort;
            }
            set
            {
                _smtpPort = value;
            }
        }
        /// <summary>
        /// Set, like SmtpHost, by Configure or the grid.
        /// </summary>
        [CategoryAttribute("3.建议"), ReadOnly(false)]
        [DescriptionAttribute("POP3 主机")]
        public string Pop3Host
        {
            get
            {
                return _pop3Host;
            }
            set
            {
                _pop3Host = value;
            }
        }
        [CategoryAttribute("3.建议"), ReadOnly(false)]
        [DescriptionAttribute("SMTP 主机")]
        public string SmtpHost
        {
            get
            {
                return _smtpHost;
            }
            set
            {
                _smtpHost = value;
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
                return _ispName;
            }
            set
            {
                _ispName = value;
            }
        }
        [CategoryAttribute("3.建议"), ReadOnly(false), BrowsableAttribute(false)]
        [DescriptionAttribute("ISP网址")]
        public string IspUrl
        {
            get
            {
                return _ispUrl;
            }
            set
            {
                _ispUrl = value;
            }
        }
        /// <summary>
        /// Has no attributes, so the grid shows it under Misc.
        /// </summary>
        public string Note
        {
            get
            {
                return _note;
            }
            set
            {
                _note = value;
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
                Entries = new List<MailAccountEntry>();

            }

            /// <summary>
            /// 根据功能设置字典可用值
            /// </summary>
            public void Load(string strAccounts)
            {
                Entries = new List<MailAccountEntry>();
                foreach (string strItem in (strAccounts ?? "").Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    MailAccountEntry entry = new MailAccountEntry();
                    entry.Load(strItem);
                    Entries.Add(entry);
                }

            }

            /// <summary>
            /// 功能码
            /// </summary>
            public string Describe()
            {
                // One line per mailbox.
                return string.Join("\n", Entries.ConvertAll(e => e.Describe()));
            }
            /// <summary>
            /// 获取邮箱列表 
            /// </summary>
            public string Export()
            {
                // The text Load reads back.
                return string.Join(";", Entries.ConvertAll(e => e.Serialize()));
            }

            /// <summary>
            /// 根据邮箱类型获取相应邮箱字典
            /// </summary>
            /// <param name="nEmailType">根据邮箱类型</param>
            public MailAccountEntry FindByType(int nEmailType)
            {
                // The first mailbox of that type, or null when there is none.
                return Entries.Find(e => e.EmailType == nEmailType);
            }
        }

        /// <summary>
        /// 邮箱列表子类
        /// </summary>
        public class MailAccountEntry
        {
            /// <summary>
            /// Public fields, which the three-argument constructor and Load assign.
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
            public MailAccountEntry(int nEnable, int nEmailType, string strEmail) { Enabled = nEnable; EmailType = nEmailType; Email = strEmail; }

            /// <summary>
            /// 初始化邮箱
            /// </summary>
            public void Load(string strAccount)
            {
                // "enabled,type,address"; the address keeps any further commas.
                string[] parts = strAccount.Split(new[] { ',' }, 3);
                Enabled = int.Parse(parts[0]);
                EmailType = int.Parse(parts[1]);
                Email = parts[2];

            }

            /// <summary>
            /// The address, its type and whether it is enabled, for a reader.
            /// </summary>
            public string Describe()
            {
                return Email + " (type " + EmailType + (Enabled != 0 ? ", enabled)" : ", disabled)");
            }

            /// <summary>
            /// The text Load reads back.
            /// </summary>
            public string Serialize()
            {
                return Enabled + "," + EmailType + "," + Email;
            }
        }
    }
}
