/*
 * Starts the WPF shell and owns its splash screen. StartupApp reads command-line login values and
 * sets HTTP options. When hosted as an XBAP, it fetches and unpacks module files; otherwise it
 * refuses a second desktop instance. It then installs an assembly resolver and runs the
 * Bootstrapper, passing it this object. Failures during bootstrap, on other threads and on the
 * dispatcher thread go to InfrastructureFacade for handling and logging. The splash field is
 * shared by the splash methods, and the three Update methods do nothing until ShowSplash has set
 * it.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Ionic.Zip;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Dispatchers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.ShellControls.Views.SplashScreen;
using Xceed.Wpf.DataGrid;
using Microsoft.Practices.ServiceLocation;
using System.Security.AccessControl;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace VeltaLor.Shell
{
    public partial class App : ISplashApplication
    {
        /// <summary>
        /// Null until ShowSplash runs; after HideSplash it still refers to the closed window.
        /// </summary>
        private SplashWindow splash;

        public void StartupApp(DependencyObject page)
        {
            // Runs first so the ActiveX flags and channel are set before the Bootstrapper reads
            // any of them.
            ProcessCommandLineArguments();

            // These process-wide HTTP settings must come before DownloadResourcesFile, whose
            // WebClient uses them: requests are sent without waiting for a 100-Continue reply, and
            // only TLS 1.2 is offered.
            ServicePointManager.Expect100Continue = false;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


            if (InfrastructureFacade.IsXbap)
            {
                DownloadResourcesFile();
            }
            var currentProcess = Process.GetCurrentProcess();
            // Any other process with the same name counts as a running copy, so a second desktop
            // launch shows a notice and shuts down; XBAP launches skip this check.
            if (!InfrastructureFacade.IsXbap && Process.GetProcessesByName(currentProcess.ProcessName).Length > 1)
            {
                var caption = "Warning";
                const string message = "Application already running.";
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Information);
                Current.Shutdown();
                return;
            }

            Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";

            // Registered before RunInReleaseMode so assemblies the Bootstrapper loads later can be
            // found in the Modules or Dependencies folders.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                //I am not sure why the deployment manifest doesn't work but this is an implementation that works with XBAP
                if (InfrastructureFacade.IsXbap)
                {
                    string assembleName = "";
                    if (args.Name.Contains(","))
                    {
                        assembleName = args.Name.Substring(0, args.Name.IndexOf(','));
                    }
                    else
                    {
                        assembleName = args.Name;
                    }

                    Assembly moduleAssembly = null;
                    try
                    {
                        if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Modules\\" + assembleName + ".dll"))
                        {
                            moduleAssembly = Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "\\Modules\\" + assembleName + ".dll");
                        }
                    }
                    catch (Exception ex)
                    {
                        InfrastructureFacade.Instance.Logger.Log("Could not load module assembly " + assembleName + ": " + ex, Category.Exception, Priority.High);
                    }
                    // Null when the file is absent or loading failed, which lets the runtime
                    // report the load failure.
                    return moduleAssembly;
                }

                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    // An exact full-name match among already loaded assemblies is preferred over
                    // the looser match below.
                    if (assembly.FullName == args.Name)
                        return assembly;
                }

                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    // Compares only the simple name, so an already loaded assembly is returned
                    // even if the requested version differs.
                    if (assembly.FullName.Split(',')[0] == args.Name.Split(',')[0])
                        return assembly;
                }
                string location = Path.Combine(Environment.CurrentDirectory, "Dependencies");
                if (Directory.Exists(location))
                {
                    // Searches Dependencies and all its subfolders under the current directory,
                    // not the base directory, and loads the first file found.
                    var foundFiles = Directory.GetFiles(location, (args.Name.Split(',')[0] + ".dll"), SearchOption.AllDirectories);
                    if (foundFiles.Any())
                    {
                        return Assembly.LoadFile(foundFiles.First());
                    }
                }

                return null;
            };

            RunInReleaseMode(page);

            //This is the settings that allows activex app to run after the shutting down the first
            //time, I mean after opening a new session.
            try
            {
                ShutdownMode = ShutdownMode.OnMainWindowClose;
            }
            catch (Exception)
            {
            }
        }

        private void ProcessCommandLineArguments()
        {
            var args = Environment.GetCommandLineArgs();
            // Expects a layout like "app.exe tokenId T loginId L", where args[0] is the
            // executable, so the token is at index 2 and the login at index 4.
            if(args.Contains("tokenId") && args.Contains("loginId") && args.Length > 4)
            {
                InfrastructureFacade.Instance.ActiveXTokenId = args[2];
                InfrastructureFacade.Instance.ActiveXLoginId = args[4];
                Constants.ChannelId = "3";
                InfrastructureFacade.IsActiveX = true;
            }
        }

        private static void DownloadResourcesFile()
        {
            // Get the application resources from the server to the working folder
            var sourceQueryString = BrowserInteropHelper.Source.AbsoluteUri;
            var newUri = sourceQueryString.Substring(0, sourceQueryString.LastIndexOf('/'));
            var webClient = new WebClient();
            try
            {
                // Hosts of any other name type, such as a local file path, skip the download
                // entirely.
                if (BrowserInteropHelper.Source.HostNameType == UriHostNameType.Dns || BrowserInteropHelper.Source.HostNameType == UriHostNameType.Basic
                    || BrowserInteropHelper.Source.HostNameType == UriHostNameType.IPv4 || BrowserInteropHelper.Source.HostNameType == UriHostNameType.IPv6)
                {

                    // The archive is downloaded and extracted only when Modules.Zip is absent, so
                    // later launches reuse the files already unpacked.
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Modules.Zip"))
                    {
                        var fi = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Modules.Zip");
                        fi.Delete();
                        webClient.DownloadFile(newUri + "/Resources.zip", AppDomain.CurrentDomain.BaseDirectory + "\\Modules.Zip");
                        Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\Modules");

                        if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Modules.Zip"))
                        {
                            using (ZipFile zip = ZipFile.Read(AppDomain.CurrentDomain.BaseDirectory + "\\Modules.Zip"))
                                zip.ExtractAll(AppDomain.CurrentDomain.BaseDirectory + "\\Modules", ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Removes a partly written archive so the next launch downloads it again instead
                // of skipping it.
                try
                {
                    File.Delete(AppDomain.CurrentDomain.BaseDirectory + "\\Modules.Zip");
                }
                catch (Exception)
                {
                }
                InfrastructureFacade.Instance.Logger.Log("Could not load application resouces: " + ex, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                MessageBox.Show("An error has occurred while downloading application resources. Application must exit", "Fatal Error", MessageBoxButton.OK);
                // Ends the process with exit code 1, because the modules the resolver needs would
                // be missing.
                Environment.Exit(1);
            }
        }

        private void RunInDebugMode(DependencyObject page)
        {
            // Runs the Bootstrapper without the unhandled-exception subscription or the catch that
            // RunInReleaseMode adds.
            var bootstrapper = new Bootstrapper(this) { Page = page };
            bootstrapper.Run();
        }

        private void RunInReleaseMode(DependencyObject page)
        {
            // Subscribed before bootstrapping so exceptions on other threads during startup also
            // reach HandleException.
            AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;

            try
            {
                var bootstrapper = new Bootstrapper(this) { Page = page };
                bootstrapper.Run();
            }
            //Exceptions could be thrown also in bootstrapper, thus we are catching them here.
            catch (Exception ex)
            {
                // Shows the full exception text, then its inner exception separately, before the
                // shared handling runs.
                MessageBox.Show(ex.ToString());

                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.InnerException.ToString());
                }

                HandleException(ex);
            }
        }

        private static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may not be an Exception; the cast then yields null and
            // HandleException returns at once.
            HandleException(e.ExceptionObject as Exception);
        }

        private static void HandleException(Exception ex)
        {
            if (ex == null)
            {
                return;
            }

            // The localized message and facade handling may themselves throw; the finally block
            // still writes the exception to UnhandeledExceptions.log.
            try
            {
                if (InfrastructureFacade.Instance.Localization.IsArabic)
                {
                    CustomMessageBox.ShowMessage("خطأ", "لقد حدث خطأ في البرنامج, برجاء مراجعة ملف الأخطاء", MessageBoxButton.OK);
                }
                else
                {
                    CustomMessageBox.ShowMessage("Error", "An unhandled exception occurred, and the application is terminating. For more information, check your Application log", MessageBoxButton.OK);
                }

                InfrastructureFacade.Instance.HandleException(ex);
            }
            catch
            {
                //Catching all exceptions since the exception handling mechanism in this application follows a block policy. 
            }
            finally
            {
                InfrastructureFacade.Instance.Logger.Log(ex.ToString(), Category.Exception, Priority.High, "UnhandeledExceptions.log");
            }
        }

        #region Splash screen methods

        public void ShowSplash(string statusMessage = null, bool startAppendTimer = false)
        {
            try
            {
                // Loads splash.jpg through a pack URI from the application's own resources.
                splash = new SplashWindow(GetImagePath("splash.jpg"), statusMessage, startAppendTimer);
                splash.Show();
                // Pumps pending dispatcher work so the splash is drawn before startup continues to
                // block the thread.
                DoEvents();
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public void HideSplash()
        {
            try
            {
                if (splash != null)
                {
                    splash.Close();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public void DoEvents()
        {
            // Needs ShowSplash to have run first, since splash is used here without a null check.
            splash.UpdateLayout();
            ThreadDispatcher.Instance.DoEvents();
        }

        private void UpdateSplashMessageCore(Object message)
        {
            splash.ProgressMessage = message.ToString();
        }

        private void UpdateProgressMaxCore(Object max)
        {
            // The argument arrives as a boxed Int32 from UpdateProgressMax, so the unboxing cast
            // matches.
            splash.ProgressMax = (Int32)max;
        }

        private void UpdateProgressCore(Object progress)
        {
            splash.Progress = (Int32)progress;
        }

        public void UpdateSplashMessage(String message)
        {
            try
            {
                if (splash != null)
                {
                    // Marshals the change onto the dispatcher at Send priority, then pumps events
                    // so the new text is painted during startup work.
                    ThreadDispatcher.Instance.Invoke(DispatcherPriority.Send, UpdateSplashMessageCore, message);
                    ThreadDispatcher.Instance.DoEvents();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public void UpdateProgressMax(Int32 max)
        {
            try
            {
                if (splash != null)
                {
                    ThreadDispatcher.Instance.Invoke(DispatcherPriority.Send, UpdateProgressMaxCore, max);
                    ThreadDispatcher.Instance.DoEvents();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public void UpdateProgress(Int32 progress)
        {
            try
            {
                if (splash != null)
                {
                    ThreadDispatcher.Instance.Invoke(DispatcherPriority.Send, UpdateProgressCore, progress);
                    ThreadDispatcher.Instance.DoEvents();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private string GetImagePath(string imageFilename)
        {
            return string.Format("pack://application:,,,/Shell/Images/{0}", imageFilename);
        }

        #endregion

        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            InfrastructureFacade.Instance.HandleException(e.Exception);
            InfrastructureFacade.Instance.Logger.Log(e.Exception.ToString(), Category.Exception, Priority.High, "DispatcherUnhandledException.log");

            // Marking the exception handled keeps the application running after the error is
            // handled and logged.
            e.Handled = true;
        }

    }
}
