using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PriroTia.jaltezo.lg.sys;
using PriroTia.jaltezo.lg.update.app;
using SharedImpl.core.shared;
using Xunit;

namespace PriroTia.Tests
{
    /// <summary>
    /// A second start signalling the first (J4), the crash handler's exception detail (J5), the
    /// updater that the built program carries for the server's restart command (J25), the forms'
    /// AsyncTask and the phrase rules of Stat that the full-text search uses (J15).
    /// </summary>
    public class ProgramSupportTests
    {
        [Fact]
        public void SecondStart_SignalsFirstInstanceAndExits()
        {
            // Two real starts from the test output folder: the first stays at its start-up
            // (no internet here), the second signals it and exits.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PriroTia.exe");
            string log = Path.Combine(Path.GetDirectoryName(exe), "PriroTia.log");
            long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;

            using (Process first = StartProgram(exe))
            {
                try
                {
                    Assert.True(WaitForLog(log, logStart, "Activating licensing system"));

                    using (Process second = StartProgram(exe))
                    {
                        bool exited = second.WaitForExit(30000);
                        if (!exited)
                            second.Kill();

                        Assert.True(exited);
                        Assert.Equal(0, second.ExitCode);
                    }
                    Assert.True(WaitForLog(log, logStart, "New instance detected"));
                }
                finally
                {
                    first.Kill();
                    first.WaitForExit(5000);
                }
            }
        }

        private static Process StartProgram(string exe)
        {
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\"" : "");
            psi.UseShellExecute = false;
            psi.WorkingDirectory = Path.GetDirectoryName(exe);
            return Process.Start(psi);
        }

        private static bool WaitForLog(string log, long from, string text)
        {
            for (int i = 0; i < 300; i++)
            {
                if (File.Exists(log))
                {
                    using (FileStream fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        fs.Seek(Math.Min(from, fs.Length), SeekOrigin.Begin);
                        if (new StreamReader(fs).ReadToEnd().Contains(text))
                            return true;
                    }
                }
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void J25_BuiltProgramEndsWithTheUpdaterBlockThatClientUpdaterReads()
        {
            byte[] exe = File.ReadAllBytes(typeof(Program).Assembly.Location);
            byte[] lengthBlock = new byte[9];
            Array.Copy(exe, exe.Length - 9, lengthBlock, 0, 9);

            int length = (int)typeof(ClientUpdater).GetMethod("GetUpdaterBlockLength", BindingFlags.NonPublic | BindingFlags.Static)
                                                   .Invoke(null, new object[] { lengthBlock });
            Assert.True(length > 0);

            byte[] updater = new byte[length];
            Array.Copy(exe, exe.Length - 9 - length, updater, 0, length);
            Assembly extracted = Assembly.Load(updater);
            Assert.Equal("mevzupdate", extracted.GetName().Name);
            Assert.NotNull(extracted.EntryPoint);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowInner()
        {
            throw new ArgumentException("ic hata");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowOuter()
        {
            try
            {
                ThrowInner();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("dis hata", ex);
            }
        }

        [Fact]
        public void ExceptionDetail_HoldsTypeMessageAndStack_OfInnerExceptionToo()
        {
            Exception caught = null;
            try
            {
                ThrowOuter();
            }
            catch (Exception ex)
            {
                caught = ex;
            }

            string detail = ExceptionDetail.GenerateExceptionDetail(caught);

            Assert.Contains("System.InvalidOperationException", detail);
            Assert.Contains("dis hata", detail);
            Assert.Contains("ThrowOuter", detail);
            Assert.Contains("System.ArgumentException", detail);
            Assert.Contains("ic hata", detail);
            Assert.Contains("ThrowInner", detail);
            Assert.True(detail.IndexOf("dis hata") < detail.IndexOf("ic hata"));
            Assert.True(detail.IndexOf("ThrowOuter") < detail.IndexOf("System.ArgumentException"));
            // Its lines end with CRLF.
            Assert.DoesNotContain("\n", detail.Replace("\r\n", ""));
        }

        [Fact]
        public void AsyncTask_WaitOnTheFormsOwnThread_LetsTheResultThrough()
        {
            Task<bool> run = Task.Run(() =>
            {
                using (Form form = new Form())
                {
                    IntPtr handle = form.Handle;
                    bool posted = false;
                    AsyncTask<bool> task = new AsyncTask<bool>(form);
                    task.doInBackground = () => true;
                    task.onPostExecute = r => posted = r;
                    task.Execute();
                    task.Wait();
                    return posted;
                }
            });

            Assert.True(run.Wait(5000));
            Assert.True(run.Result);
        }

        [Fact]
        public void Stat_UnquotedPhraseAndPartedWord_AreSearchedAsPhrases()
        {
            string[] parts;

            Assert.True(Stat.IsAdjacentWord(" iş kanunu "));
            Assert.False(Stat.IsAdjacentWord("ceza OR kanun"));
            Assert.True(Stat.IsPartedAdjacentWord("4857/1", out parts));
            Assert.Equal(new[] { "4857", "1" }, parts);
        }
    }
}
