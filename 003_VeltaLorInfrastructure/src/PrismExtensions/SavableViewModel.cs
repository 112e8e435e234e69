/*
 * Persists a screen's state object of type T to a per-user cache in two scopes: per workspace,
 * keyed by workspace id plus view id, and as a per-user default, keyed by view name under the
 * "UniqeSatets" context. Workspace save and load run when the global workspace commands fire, so
 * the constructor registers handlers and ViewClosing must unregister them. The first load of
 * either kind snapshots the current state before applying anything, and LoadRawState reapplies
 * that snapshot and stores it as the new default. LastPopulatedSate holds the last state saved or
 * loaded per workspace, and IsSameState compares the current state against it through the
 * subclass.
 */
using System;
using System.Linq;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Commands;
using System.Runtime.Serialization;
using VeltaLor.Infrastructure.DataStructures;
using Microsoft.Practices.Prism.Commands;

namespace VeltaLor.Infrastructure.PrismExtensions
{
    public abstract class SavableViewModel<T> : ViewModelBase, IStateComparer where T : class
    {
        //save and load state commands
        private readonly DelegateCommand<WorkSpaceIdentifier> _saveCommand;
        /// <summary>
        /// Both command fields are kept so that ViewClosing can unregister the same instances the
        /// constructor registered.
        /// </summary>
        private readonly DelegateCommand<WorkSpaceIdentifier> _loadCommand;
        /// <summary>
        /// Set only by a successful workspace save or load, never by the default load or a reset;
        /// while it is still null, IsSameState reports a change.
        /// </summary>
        T _lastPopulatedSate;
        protected SavableViewModel()
        {
            if (!typeof(T).IsSerializable && !(typeof(T) is ISerializable))
                throw new InvalidOperationException("A serializable Type is required");

            _saveCommand = new DelegateCommand<WorkSpaceIdentifier>(SaveState);
            _loadCommand = new DelegateCommand<WorkSpaceIdentifier>(LoadState);
            // Registering with the global commands means this view saves or loads whenever the
            // workspace command executes, receiving the same WorkSpaceIdentifier as every other
            // registered view.
            GlobalCommands.SaveWorkSpaceCommand.RegisterCommand(_saveCommand);
            GlobalCommands.LoadWorkSpaceCommand.RegisterCommand(_loadCommand);

        }


        /// <summary>
        /// get or set the object loaded by the cache manager
        /// </summary>
        public T LastPopulatedSate
        {
            get
            {
                return _lastPopulatedSate;
            }
            set
            {
                _lastPopulatedSate = value;
            }
        }


        /// <summary>
        /// save the state on cache manager for workspace
        /// </summary>
        /// <param name="wsId"></param>
        protected virtual void SaveState(WorkSpaceIdentifier wsId)
        {
            // Skips views that are not loaded yet, so no state is read from a view that has not
            // been built.
            if (!ViewLoaded) return;
            try
            {
                string viewId = GetViewId();
                // Without a view id there is no key, so nothing is saved and LastPopulatedSate
                // stays as it was.
                if (string.IsNullOrEmpty(viewId)) return;
                T obj = GetStatObject();
                if (obj == null)
                    return;
                // The key joins workspace id and view id, e.g. workspace 3 and view id "Blotter"
                // give "3_Blotter" under context "3".
                CacheManager<object>.SaveByContext(wsId.WorkSpaceId.ToString() + "_" + viewId, wsId.WorkSpaceId.ToString(), obj, false, Constants.Constants.LogedInUserName, null, null);
                // Recorded only after the save call returns, so a failed save leaves comparisons
                // against the previous state.
                LastPopulatedSate = obj;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so that one view's failure does not stop the
                // other views registered on the same command.
                InfrastructureFacade.Instance.Logger.Log(ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium, LogFileName);
            }
        }

        /// <summary>
        /// load state
        /// </summary>
        /// <param name="wsId"></param>
        void LoadState(WorkSpaceIdentifier wsId)
        {
            if (!ViewLoaded) return;
            try
            {
                // The first load of either kind captures the state before anything is applied; the
                // flag is shared with LoadUniqueState, so only one snapshot is ever taken.
                if (!_rawSateGot)
                {
                    _rawSate = GetStatObject();
                    _rawSateGot = true;
                }
                string viewId = GetViewId();
                if (string.IsNullOrEmpty(viewId)) return;
                object obj = CacheManager<object>.LoadByContext(wsId.WorkSpaceId.ToString() + "_" + viewId, wsId.WorkSpaceId.ToString(), Constants.Constants.LogedInUserName, null, null);
                // A missing entry or one of another type is ignored, leaving the screen unchanged.
                if (obj != null && obj is T)
                {
                    PopulateStateObject(obj as T, PopulateStateMode.WorkSpaceLoading);
                    LastPopulatedSate = (obj as T);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium, LogFileName);
            }
        }


        public override void SaveuniqueState()
        {
            try
            {
                T obj = GetStatObject();
                if (obj == null)
                    return;
                string viewName;
                try
                {
                    // An empty or throwing GetViewName falls back to the runtime type name, e.g. a
                    // subclass OrdersViewModel stores its default under "OrdersViewModel"; all
                    // three default methods use this fallback, so they share one key.
                    viewName = GetViewName();
                    if (string.IsNullOrEmpty(viewName))
                    {
                        viewName = this.GetType().Name;
                    }
                }
                catch (Exception ex)
                {
                    viewName = this.GetType().Name;
                }
                // The default is per user and not per workspace: the key is the view name and the
                // context is fixed.
                CacheManager<object>.SaveByContext(viewName, "UniqeSatets", obj, false, Constants.Constants.LogedInUserName, null, null);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

            }
        }
        /// <summary>
        ///  load default state
        /// </summary>
        public override void LoadUniqueState()
        {
            try
            {
                if (!_rawSateGot)
                {
                    _rawSate = GetStatObject();
                    _rawSateGot = true;
                }
                string viewName;
                try
                {
                    viewName = GetViewName();
                    if (string.IsNullOrEmpty(viewName))
                    {
                        viewName = this.GetType().Name;
                    }
                }
                catch (Exception ex)
                {
                    viewName = this.GetType().Name;
                }
                InfrastructureFacade.Instance.Logger.Log(viewName + "_" + Constants.Constants.LogedInUserName, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium, LogFileName);

                object obj = CacheManager<object>.LoadByContext(viewName, "UniqeSatets", Constants.Constants.LogedInUserName, null, null);
                if (obj != null && obj is T)
                {
                    // LastPopulatedSate is not updated here, so loading defaults does not change
                    // what IsSameState compares against.
                    PopulateStateObject(obj as T, PopulateStateMode.LoadDefaultSettings);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium, LogFileName);
            }
        }

        /// <summary>
        /// The state captured before the first load; it stays null if no load ran yet or if
        /// GetStatObject returned null then, and since the flag is set either way, capture is not
        /// retried.
        /// </summary>
        T _rawSate;
        bool _rawSateGot;
        public override void LoadRawState()
        {
            try
            {
                // With no snapshot, a reset does nothing.
                if (_rawSate != null)
                {
                    PopulateStateObject(_rawSate, PopulateStateMode.ResetSettings);
                    string viewName;
                    try
                    {
                        viewName = GetViewName();
                        if (string.IsNullOrEmpty(viewName))
                        {
                            viewName = this.GetType().Name;
                        }
                    }
                    catch (Exception ex)
                    {
                        viewName = this.GetType().Name;
                    }
                    // The snapshot also becomes the stored default, so a later LoadUniqueState
                    // returns to the same original state.
                    CacheManager<object>.SaveByContext(viewName, "UniqeSatets", _rawSate, false, Constants.Constants.LogedInUserName, null, null);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium, LogFileName);
            }
        }

        /// <summary>
        /// Determines wheter a state is unique or not
        /// </summary>
        /// <returns></returns>
        public bool IsSameState()
        {
            try
            {
                // No current state counts as unchanged, while a state that was never saved or
                // loaded counts as changed.
                if (GetStatObject() == null)
                    return true;
                if (LastPopulatedSate == null)
                    return false;
                return IsSameState(LastPopulatedSate);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium, LogFileName);
                // On error the state is reported as unchanged.
                return true;
            }
        }
        private string LogFileName = "SavableViewModel";
        #region IStateComparer
        /// <summary>
        /// Returning empty makes every caller fall back to the type name.
        /// </summary>
        public virtual string GetViewName()
        {
            return string.Empty;

        }

        /// <summary>
        /// An empty ViewID disables workspace save and load for this view.
        /// </summary>
        public virtual string GetViewId()
        {
            return this.ViewID;
        }
        #endregion

        public override void ViewClosing()
        {
            // Unregistering stops a closed view from running on later workspace saves and loads.
            GlobalCommands.SaveWorkSpaceCommand.UnregisterCommand(_saveCommand);
            GlobalCommands.LoadWorkSpaceCommand.UnregisterCommand(_loadCommand);
            base.ViewClosing();
        }

        /// <summary>
        /// Must return the state object for writing
        /// </summary>
        /// <returns></returns>
        public abstract T GetStatObject();

        /// <summary>
        /// Is used to retrieve specific infomation from the state
        /// </summary>
        /// <param name="stateObjetct"></param>
        /// <param name="populateStateMode"> indicates the way the view should be initiated based on the state</param>
        public abstract void PopulateStateObject(T stateObjetct, PopulateStateMode populateStateMode);

        /// <summary>
        /// Is used to provode information to the system about state changes
        /// </summary>
        /// <param name="stateObjetct"></param>
        /// <returns></returns>
        public abstract bool IsSameState(T stateObjetct);
    }
}
