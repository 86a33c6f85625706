[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ClinicCoreSetting.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using SqlServer;
    using Talmevik.Core.Setting;
    using Xunit;

    /// <summary>
    /// Every test starts from the same clinic: the SQL Server stand-in on a free loopback port,
    /// CustomSetting.xml pointing at it, an empty settings table and no registry values.
    /// </summary>
    public abstract class ClinicTest
    {
        public const string User = "sa";
        public const string Password = "clinic-pw";
        public static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string DataSource;
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static ClinicTest()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            DataSource = "127.0.0.1," + port;
            // An exception in a handler fails the test instead of opening Mono's error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            var catalogs = new[] { "Clinic=" + Path.Combine(Base, "ClinicCoreSqlSettingProvider.sql"), "Medical", "Medinet_Content", "DaySurgery" };
            new TdsServer(port, Path.Combine(Path.GetTempPath(), "clinic-" + Guid.NewGuid()), User, Password, catalogs).Start();
        }

        protected ClinicTest()
        {
            Environment.CurrentDirectory = Base;
            File.Delete("DatabaseLocation");
            File.Delete(Path.Combine(Base, "DatabaseProfiles.xml"));
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Talmevik", false);
            SaveCustomSetting(Password);
            Sql("DELETE FROM ClinicCoreSetting");
            RecallGlobalSetting.Instance.Reload();
            AppointmentGlobalSetting.Instance.Reload();
        }

        protected static void SaveCustomSetting(string password)
        {
            LocalDatabaseSetting.SaveToFile(new LocalDatabaseSetting
            {
                MNDataSource = DataSource,
                MNDemographicCatalog = "Clinic",
                MNMedicalCatalog = "Medical",
                MNSqlUsername = User,
                MNSqlPassword = password,
                DbConnectionTimeout = 5
            }, Path.Combine(Base, "CustomSetting.xml"));
            Restart();
        }

        /// <summary>
        /// Makes DatabaseSetting.Instance read its store again, as at the program's start.
        /// </summary>
        protected static void Restart()
        {
            typeof(DatabaseSetting).GetField("_instance", Any).SetValue(null, null);
        }

        protected static object Sql(string sql, string catalog = "Clinic")
        {
            var cs = new SqlConnectionStringBuilder { DataSource = DataSource, InitialCatalog = catalog, UserID = User, Password = Password };
            using (var conn = new SqlConnection(cs.ConnectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        protected static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        /// <summary>
        /// Runs the action while a timer, ticking inside each modal loop, hands every new modal
        /// form to answer (posted, so a form may open another) and closes message boxes with
        /// reply, other forms left unanswered with Cancel. Returns their texts, or the forms' types.
        /// </summary>
        protected static List<string> Modal(Action action, Action<Form> answer = null, DialogResult reply = DialogResult.OK)
        {
            var messages = new List<string>();
            var seen = new HashSet<Form>();
            var clock = Stopwatch.StartNew();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && (seen.Add(f) || clock.Elapsed.TotalSeconds > 30)).ToList())
                    {
                        var text = form.GetType().GetField("msgbox_text", Any);
                        if (text != null || answer == null || form is ThreadExceptionDialog || clock.Elapsed.TotalSeconds > 30)
                        {
                            messages.Add(text == null ? form.GetType().FullName : (string)text.GetValue(form));
                            form.DialogResult = text == null ? DialogResult.Cancel : reply;
                            form.Close();
                        }
                        else
                        {
                            form.BeginInvoke(new Action(() => answer(form)));
                        }
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }

        /// <summary>
        /// Shows the control on a form, so its Load handler runs as it does in the program.
        /// </summary>
        protected static T Hosted<T>(T control) where T : Control
        {
            var form = new Form();
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return control;
        }
    }
}
