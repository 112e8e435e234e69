/*
 * Backs a full-screen popup that lists the logged-in user's saved workspaces and lets the user
 * delete, rename, mark as default, export and import them. Delete, rename, set-default and import
 * call the windows manager service with the current user's login ID. They then reload the list and
 * raise a change for WorkSpaces, because the list object is replaced rather than edited. Exports
 * are always written as indented JSON, while imports take JSON or a binary-serialized stream,
 * chosen by the file's characters, and the binary path resolves types only through the nested
 * binder. The localization subscription made at construction is dropped on ViewClosing or by the
 * close command.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.Windows.DockManager.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LayoutManagerModule.Views;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.LayoutManagerModule.ViewModels
{
    public class WorkSpacesManagerViewModel : ViewModelBase, ISettingsWindow
    {
        #region fiedls

        /// <summary>
        /// Replaced wholesale by RefreshItems. It stays null if no user was logged in when the view
        /// model was built.
        /// </summary>
        private BindingList<WorkSpace> _workSpaces;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly LocalizationService _localizationService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private DelegateCommand<WorkSpace> _deleteWorkSpaceCommand;
        private DelegateCommand<WorkSpace> _renameWorkSpaceCommand;
        private DelegateCommand<WorkSpace> _setAsDefaultWorkSpaceCommand;
        private DelegateCommand<WorkSpace> _exportWorkSpaceCommand;
        private DelegateCommand<object> _importWorkSpaceCommand;
        private DelegateCommand<object> _closeCommand;
        /// <summary>
        /// Rename dialog and its target, kept in fields because the dialog's result event carries
        /// no workspace.
        /// </summary>
        private SaveAsDialog dialog;
        private WorkSpace _workSpace;
        #endregion
        #region Life cycle

        public WorkSpacesManagerViewModel
            (IWindowsManagerService windowsManagerService,
            LocalizationService localizationService,
            IUnityContainer container,
            ILogInStateManagerService logInStateManagerService)
        {
            // Opens as a full-screen popup at a preferred size of 610 by 250.
            this.LogicalRegion = LogicalRegion.FullScreenPopup;
            this.PreferdWidth = 610;
            this.PreferdHeight = 250;
            DeleteWorkSpaceCommand = new DelegateCommand<WorkSpace>(DeleteWorkSpace, CanDeleteWorkSpace);
            RenameWorkSpaceCommand = new DelegateCommand<WorkSpace>(RenameWorkSpace, CanRenameWorkSpace);
            SetAsDefaultWorkSpaceCommand = new DelegateCommand<WorkSpace>(SetAsDefaultWorkSpace, CanSetAsDefaultWorkSpace);
            ExportWorkSpaceCommand = new DelegateCommand<WorkSpace>(ExportWorkSpace);
            ImportWorkSpaceCommand = new DelegateCommand<object>(ImportWorkSpace);
            CloseCommand = new DelegateCommand<object>(CloseView);
            _windowsManagerService = windowsManagerService;
            _localizationService = localizationService;
            _logInStateManagerService = logInStateManagerService;
            _localizationService.PropertyChanged += _localizationService_PropertyChanged;
            // Loads the list once up front so the bound list has data before the view first reads
            // it.
            RefreshItems();
           
        }



        public override void ViewClosing()
        {
            // Removing a handler that is already gone is a no-op for events, so running both this
            // and CloseView's unsubscribe does no harm.
            _localizationService.PropertyChanged -= _localizationService_PropertyChanged;
            base.ViewClosing();
        }

        #endregion
        #region DelegateCommands

        private void CloseView(object obj)
        {
            if (_windowsManagerService != null && View != null)
            {
                // Detaches before the view leaves its window, so a later language change does not
                // reach a view that has been removed.
                _localizationService.PropertyChanged -= _localizationService_PropertyChanged;
                _windowsManagerService.RemoveViewFromWindow(View);
            }
        }

        private void ImportWorkSpace(object obj)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "WorkSpace File|*.fws";
            bool? dialogResult = openFileDialog.ShowDialog();

            // ShowDialog returns false when the user cancels, and then nothing happens.
            if (dialogResult.Value)
            {
                bool imortFailed = false;
                try
                {
                // The text read here is used only to detect the format; the binary branch reopens
                // the file as a stream.
                var text = System.IO.File.ReadAllText(openFileDialog.FileName);

                SolidWorkSpace solidWorkSpace;
                // Any control character other than CR, LF or tab marks a binary file, such as the
                // zero bytes a BinaryFormatter stream holds. Otherwise the file is JSON text, as
                // ExportWorkSpace writes it.
                if (text.Any(ch => char.IsControl(ch) && ch != '\r' && ch != '\n' && ch != '\t'))
                {
                    BinaryFormatter formatter = new BinaryFormatter { Binder = new WorkSpaceFileBinder() };

                    using (FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read))
                    {
                        // If the stream's root object is not a SolidWorkSpace, the result is null,
                        // and the import is reported as failed below.
                        solidWorkSpace = formatter.Deserialize(fileStream) as SolidWorkSpace;
                    }
                }
                else
                    solidWorkSpace = JsonConvert.DeserializeObject<SolidWorkSpace>(text);

                    // A missing workspace or no logged-in user also counts as a failure.
                    if (solidWorkSpace != null && _logInStateManagerService.CurrentUser != null)
                    {
                        if (!_windowsManagerService.SaveSolidWorkSpace(solidWorkSpace, _logInStateManagerService.CurrentUser.LoginID))
                        {
                            imortFailed = true;
                        }
                        else
                        {
                            RefreshItems();
                            // RefreshItems sets the field directly and the setter raises nothing,
                            // so the change is announced here.
                            OnPropertyChanged("WorkSpaces");
                        }
                    }
                    else
                        imortFailed = true;
                }
                catch
                {
                    // Every exception lands here: IO errors, JSON errors, and the
                    // SerializationException the binder throws for a type it refuses.
                    imortFailed = true;
                }

                if (imortFailed)
                {
                    string title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LayoutManagerModule.Resources.Resources", "ImportWorkSpace_Error_MessageTitle");
                    string message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LayoutManagerModule.Resources.Resources", "ImportWorkSpace_Error_Message");
                    CustomMessageBox.ShowMessage(title, message, MessageBoxButton.OK, View);
                }
            }
        }


        private void ExportWorkSpace(WorkSpace obj)
        {
            if (obj == null)
                return;
            if (string.IsNullOrEmpty(obj.Name))
                return;
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.Filter = "WorkSpace File|*.fws";
            bool? dialogResult = saveFileDialog.ShowDialog();
            if (!dialogResult.Value)
                return;
            // Reads the stored copy from the service rather than the listed WorkSpace, so the
            // export holds the full saved workspace.
            var solidWorkSpace = _windowsManagerService.GetSolidWorkSpace(obj.Name, _logInStateManagerService.CurrentUser.LoginID);
            if (solidWorkSpace == null)
                return;
            string exportLocation = saveFileDialog.FileName;
            // The exported workspace takes the chosen file's name without extension: saving as
            // "Trading.fws" names it "Trading", whatever it was called before.
            solidWorkSpace.WorkSpace.Name = Path.GetFileNameWithoutExtension(saveFileDialog.SafeFileName);
            System.IO.File.WriteAllText(exportLocation, JsonConvert.SerializeObject(solidWorkSpace, Formatting.Indented));
        }

        #endregion
        #region Function

        /// <summary>
        /// Any localization property change re-announces DisplayName, which is read fresh from
        /// resources on each get, and asks the view to refresh its header.
        /// </summary>
        void _localizationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("DisplayName");
            View.OnPropertyChanged("Header");
        }

        void RefreshItems()
        {
            // With no user logged in, the previous list is kept.
            if (_logInStateManagerService.CurrentUser != null)
                _workSpaces = _windowsManagerService.GetSavedWorkSpases(_logInStateManagerService.CurrentUser.LoginID);
        }

        void DeleteWorkSpace(WorkSpace workSpace)
        {
            if (workSpace != null)
            {
                string title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LayoutManagerModule.Resources.Resources", "WorkSpaceDeleteConfirmationTitle");
                string message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LayoutManagerModule.Resources.Resources", "WorkSpaceDeleteConfirmationMessage");

                // Deletes only on an explicit Yes.
                if (CustomMessageBox.ShowMessage(title, message, MessageBoxButton.YesNo, View) == MessageBoxResult.Yes)
                {
                    _windowsManagerService.DeleteWorkSpace(new WorkSpaceIdentifier { WorkSpaceId = workSpace.Id }, _logInStateManagerService.CurrentUser.LoginID);
                    RefreshItems();
                    OnPropertyChanged("WorkSpaces");
                }
            }
        }

        bool CanDeleteWorkSpace(WorkSpace workSpace)
        {
            if (workSpace == null || _logInStateManagerService.CurrentUser == null) return false;
            // The non-short-circuit & runs both service queries every time. Deletion is allowed
            // only when the workspace is neither the user's default nor the one currently in use.
            return !_windowsManagerService.IsDefaultWorkSpace(new WorkSpaceIdentifier() { WorkSpaceId = workSpace.Id }, _logInStateManagerService.CurrentUser.LoginID) &
                   !_windowsManagerService.IsCurrentWorkSpace(new WorkSpaceIdentifier() { WorkSpaceId = workSpace.Id });
        }

        void RenameWorkSpace(WorkSpace workSpace)
        {
            if (workSpace != null)
            {
                // Kept for dialog_DialogResultCreated, which renames this workspace if the dialog
                // confirms.
                _workSpace = workSpace;
                dialog = new SaveAsDialog(40);
                // A new dialog and subscription are created on each rename, so a handler only ever
                // sees its own dialog.
                dialog.DialogResultCreated += dialog_DialogResultCreated;
                // The popup title is the same resource key resolved under two cultures.
                FoxXPopup popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.ShellControls.Properties.Resources", "wsrenaming", new System.Globalization.CultureInfo("ar"))
               , InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.ShellControls.Properties.Resources", "wsrenaming", new System.Globalization.CultureInfo("en"))
               , new Size(dialog.Width,dialog.Height)
               , PlacementMode.Center);
                popup.FoxXPopupContent = dialog;
                popup.DisablePlacementTargetOnPopup = false;
                popup.ShowDialog();
                // Reloads after the popup returns, whether or not a rename happened.
                RefreshItems();
                OnPropertyChanged("WorkSpaces");
            }
        }

        private void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            if (sender is SaveAsDialog && ((SaveAsDialog)sender).Confirmed)
            {

                // The name typed into the dialog becomes the workspace's new name.
                _windowsManagerService.RenameWorkSpace(new WorkSpaceIdentifier { WorkSpaceId = _workSpace.Id }, ((SaveAsDialog)sender).FileName, _logInStateManagerService.CurrentUser.LoginID);

            }
        }
        /// <summary>
        /// Rename and set-default need only a selected item and a logged-in user, unlike delete.
        /// </summary>
        bool CanRenameWorkSpace(WorkSpace workSpace)
        {
            if (workSpace == null || _logInStateManagerService.CurrentUser == null) return false;
            return true;
        }

        void SetAsDefaultWorkSpace(WorkSpace workSpace)
        {
            if (workSpace != null)
            {
                _windowsManagerService.MakeWorkSpaceDefault(new WorkSpaceIdentifier() { WorkSpaceId = workSpace.Id }, _logInStateManagerService.CurrentUser.LoginID);
                RefreshItems();
                OnPropertyChanged("WorkSpaces");
            }
        }

        bool CanSetAsDefaultWorkSpace(WorkSpace workSpace)
        {
            if (workSpace == null || _logInStateManagerService.CurrentUser == null) return false;
            return true;
        }
        #endregion
        #region Bindable Properties

        /// <summary>
        /// The setter raises no change notification; callers raise "WorkSpaces" themselves after
        /// replacing the list.
        /// </summary>
        public BindingList<WorkSpace> WorkSpaces
        {
            get { return _workSpaces; }
            set
            {
                _workSpaces = value;

            }
        }

        public override string DisplayName
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LayoutManagerModule.Resources.Resources", "WorkSpacesManager");
            }

        }

        public WorkSpacesManagerView View { get; set; }

        public DelegateCommand<WorkSpace> DeleteWorkSpaceCommand
        {
            get { return _deleteWorkSpaceCommand; }
            set { _deleteWorkSpaceCommand = value; }
        }

        public DelegateCommand<WorkSpace> RenameWorkSpaceCommand
        {
            get { return _renameWorkSpaceCommand; }
            set { _renameWorkSpaceCommand = value; }
        }

        public DelegateCommand<WorkSpace> SetAsDefaultWorkSpaceCommand
        {
            get { return _setAsDefaultWorkSpaceCommand; }
            set { _setAsDefaultWorkSpaceCommand = value; }
        }

        public DelegateCommand<WorkSpace> ExportWorkSpaceCommand
        {
            get { return _exportWorkSpaceCommand; }
            set { _exportWorkSpaceCommand = value; }
        }

        public DelegateCommand<object> ImportWorkSpaceCommand
        {
            get { return _importWorkSpaceCommand; }
            set { _importWorkSpaceCommand = value; }
        }

        public DelegateCommand<object> CloseCommand
        {
            get { return _closeCommand; }
            set { _closeCommand = value; }
        }
        #endregion

        #region ISettingsWindow
        /// <summary>
        /// The settings-window contract is met with no-ops: nothing is saved, loaded or applied
        /// here, and validation always passes.
        /// </summary>
        public void SaveSettings()
        {
        }

        public void LoadSettings()
        {
        }

        public bool ValidateSettingsInputs()
        {
            return true;
        }

        public void ApplySettings()
        {
        }
        #endregion

        /// <summary>
        /// Admits only the types a binary workspace file holds: the program's own, enums, plain values,
        /// the generic collections they use, window bounds and type references. Any other type refuses
        /// the file. As the formatter does itself, an assembly not found under its full name is loaded
        /// by its simple name.
        /// </summary>
        private class WorkSpaceFileBinder : SerializationBinder
        {
            /// <summary>
            /// Nullable&lt;&gt; and BindingList&lt;&gt; are open definitions, matched through the
            /// generic branch of Admits. UnitySerializationHolder is internal, so it is fetched by
            /// name from the core library's assembly.
            /// </summary>
            private static readonly Type[] AdmittedTypes = { typeof(object), typeof(string), typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(Guid), typeof(Nullable<>), typeof(Rect), typeof(BindingList<>), typeof(object).Assembly.GetType("System.UnitySerializationHolder") };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Joining the names gives an assembly-qualified name. Generic arguments inside
                // typeName carry their own assembly names, which also resolve through
                // LoadAssembly. With throwOnError false, an unknown type returns null instead of
                // throwing.
                Type type = Type.GetType(typeName + ", " + assemblyName, LoadAssembly, null, false);
                // Refusing by exception stops deserialization at the first unexpected type, and
                // ImportWorkSpace reports that as a failed import.
                if (type == null || !Admits(type))
                    throw new SerializationException("A workspace file holds no " + typeName + ".");
                return type;
            }

            private static Assembly LoadAssembly(AssemblyName name)
            {
                try
                {
                    return Assembly.Load(name);
                }
                catch (IOException)
                {
                    // FileNotFoundException and FileLoadException derive from IOException, so
                    // either one triggers the retry by simple name; other errors propagate.
                    return Assembly.Load(name.Name);
                }
            }

            private static bool Admits(Type type)
            {
                // Arrays, pointers and by-ref types are judged by their element: int[] passes
                // because int is primitive.
                if (type.HasElementType)
                    return Admits(type.GetElementType());
                // A constructed generic passes only if its definition and every argument pass. For
                // example, BindingList<WorkSpace> needs BindingList<> from the list and WorkSpace
                // from a "VeltaLor." assembly.
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                    return Admits(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(Admits);
                // The namespace tests match those two namespaces exactly, not their
                // sub-namespaces. The assembly test admits any type from an assembly whose simple
                // name starts with "VeltaLor.".
                return type.IsPrimitive || type.IsEnum || AdmittedTypes.Contains(type) || type.Assembly.GetName().Name.StartsWith("VeltaLor.")
                    || type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections.ObjectModel";
            }
        }
    }
}
