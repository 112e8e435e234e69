/*
 * Builds the context-menu GlobalCommands that open the ticket entry screen and the ticket
 * execution summary, and carries out the requests they raise. Each public property creates its
 * GlobalCommand on first access, giving it localized text and a DelegateCommand whose can-execute
 * and execute handlers read the GlobalCommandEventArgs. Callers put their inputs in e.Data under
 * fixed keys. The execute handlers resolve the view from the Unity container, set the view model's
 * mode and ticket from those inputs, and then hand the view to the windows manager for e.Window.
 * Any exception in these steps goes to the shared exception handler and never reaches the caller.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels;
using VeltaLor.FoxX.InstitutionalTradingModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using InstititionalTradingInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Navigation
{
    public class InstitutionalTradingParameterizedNavigation
    {
        #region Fields

        /// <summary>
        /// All three come from the constructor. The container resolves the view for each request,
        /// the windows manager places it in the window, and the log-in state service decides
        /// whether either command may run.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;

        /// <summary>
        /// These are the keys looked up in e.Data: the ticket entry arguments, the ticket for the
        /// execution summary, and a flag that opens the summary in order generation mode. Only the
        /// flag's presence counts; its value is never read.
        /// </summary>
        private const string TicketEntryArgsKey = "TicketEntryArgs";
        private const string TicketExecutionSummaryArgsKey = "TicketExecutionSummaryKey";
        private const string OpenInOrderGenerationModeArgsKey = "OpenInOrderGenerationMode";
        /// <summary>
        /// This resource set holds the menu texts. Each text is read once in the current culture
        /// and once in Arabic.
        /// </summary>
        private const string ResourceName = "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources";
        /// <summary>
        /// These back the lazily built commands. Once set they are returned unchanged, so each
        /// property yields the same instance on every read.
        /// </summary>
        private GlobalCommand _openTicketEntryGlobalCommand;
        private GlobalCommand _openCreatSubTicketEntryGlobalCommand;
        private GlobalCommand _openCreateTicketEntryGlobalCommand;
        private GlobalCommand _openTicketExecutionSummaryGlobalCommand;

        #endregion Fields

        public InstitutionalTradingParameterizedNavigation(IWindowsManagerService windowsManagerService, ILogInStateManagerService logInStateManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
        }

        #region DelegateCommand

        /// <summary>
        /// Each read builds a new DelegateCommand. The cached GlobalCommand properties read it only
        /// once, when they first create their command.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenTicketEntryInnerCommand
        {
            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenTicketEntryGlobalCommand, CanExecuteOpenTicketEntryGlobalCommand);
            }
        }

        /// <summary>
        /// This uses the same handlers as OpenTicketEntryInnerCommand, so the modify, create and
        /// create-sub-ticket commands run the same code. The screen mode is chosen only from the
        /// TicketEntryArgs entry, never from CommandMode.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenCreateTicketEntryInnerCommand
        {
            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenTicketEntryGlobalCommand, CanExecuteOpenTicketEntryGlobalCommand);
            }
        }

        private DelegateCommand<GlobalCommandEventArgs> OpenTicketExecutionSummaryInnerCommand
        {
            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenTicketExecutionSummaryGlobalCommand, CanExecuteOpenTicketExecutionSummaryGlobalCommand);
            }
        }

        #endregion DelegateCommand

        #region TickerEntry


        /// <summary>
        /// Text and ArabicText are localized once, when the command is created, so a later culture
        /// change does not update a command that already exists.
        /// </summary>
        public GlobalCommand OpenTicketEntryGlobalCommand
        {
            get
            {
                if (_openTicketEntryGlobalCommand == null)
                {
                    _openTicketEntryGlobalCommand = new GlobalCommand()
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "modifyticket"),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "modifyticket", new CultureInfo("ar")),
                        Command = OpenTicketEntryInnerCommand,
                        FunctionCode = TicketEntryView.FunctionCode,
                        CommandMode = "Ticket"
                    };
                }
                return _openTicketEntryGlobalCommand;
            }
        }

        public GlobalCommand OpenCreateSubTicketEntryGlobalCommand
        {
            get
            {
                if (_openCreatSubTicketEntryGlobalCommand == null)
                {
                    _openCreatSubTicketEntryGlobalCommand = new GlobalCommand()
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "createsubticket"),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "createsubticket", new CultureInfo("ar")),
                        Command = OpenCreateTicketEntryInnerCommand,
                        FunctionCode = TicketEntryView.FunctionCode,
                        CommandMode = "Create_Sub_Ticket"
                    };
                }
                return _openCreatSubTicketEntryGlobalCommand;
            }
        }

        /// <summary>
        /// Only this ticket command also sets the Alt+S gesture and targets ISymbolProvider.
        /// </summary>
        public GlobalCommand OpenCreateTicketEntryGlobalCommand
        {
            get
            {
                if (_openCreateTicketEntryGlobalCommand == null)
                {
                    _openCreateTicketEntryGlobalCommand = new GlobalCommand()
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "createticketmenu"),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "createticketmenu", new CultureInfo("ar")),
                        Command = OpenCreateTicketEntryInnerCommand,
                        FunctionCode = TicketEntryView.FunctionCode,
                        CommandMode = "Create_Ticket",
                        Gesture = new InputGestureCollection() { new KeyGesture(Key.S, ModifierKeys.Alt) },
                        TargetType = typeof(ISymbolProvider)
                    };
                }
                return _openCreateTicketEntryGlobalCommand;
            }
        }

        public GlobalCommand OpenTicketExecutionSummaryGlobalCommand
        {
            get
            {
                if (_openTicketExecutionSummaryGlobalCommand == null)
                {
                    _openTicketExecutionSummaryGlobalCommand = new GlobalCommand()
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ViewTicketexecSummary"),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ViewTicketexecSummary", new CultureInfo("ar")),
                        Command = OpenTicketExecutionSummaryInnerCommand,
                        FunctionCode = TicketExecutionSummaryView.FunctionCode,
                    };
                }
                return _openTicketExecutionSummaryGlobalCommand;
            }
        }

        /// <summary>
        /// A ticket entry command may run only when a window is given, e.Data holds a non-null
        /// entry under the ISymbolProvider type name, and the ticket entry view is online. The
        /// TicketEntryArgs entry is not required at this point.
        /// </summary>
        private bool CanExecuteOpenTicketEntryGlobalCommand(GlobalCommandEventArgs e)
        {
            var symbolDataParameterKey = typeof(ISymbolProvider).Name;

            return e != null && e.Window != null && e.Data.ContainsKey(symbolDataParameterKey) && e.Data[symbolDataParameterKey] != null
                && _logInStateManagerService.IsOnline(typeof(TicketEntryView));
        }

        /// <summary>
        /// The five branches below are mutually exclusive and pick the screen mode from the ticket,
        /// its number and ApprovalMode. For example, a non-master ticket with an empty number opens
        /// as CREATE SubTicket, and the same ticket with a number opens as MODIFY SubTicket.
        /// </summary>
        private void ExecuteOpenTicketEntryGlobalCommand(GlobalCommandEventArgs e)
        {
            try
            {
                if (e != null && e.Window != null)
                {
                    OpenTicketEntryCommandArgs commandArgs = new OpenTicketEntryCommandArgs();
                    // If there is no non-null TicketEntryArgs entry, the default args object built
                    // above is kept. If the entry is of another type, the as-cast gives null and
                    // the view opens with no mode set.
                    if (e.Data.ContainsKey(TicketEntryArgsKey) && e.Data[TicketEntryArgsKey] != null)
                    {
                        commandArgs = (e.Data[TicketEntryArgsKey]) as OpenTicketEntryCommandArgs;
                    }

                    // The view model's mode and ticket are set before AddViewToWindow receives the
                    // view.
                    TicketEntryView ticketEntryView = _container.Resolve<TicketEntryView>();
                    TicketEntryViewModel ticketEntryViewModel = ticketEntryView.DataContext as TicketEntryViewModel;
                    if (ticketEntryViewModel != null && commandArgs != null)
                    {
                        // With no ticket and no approval, a new master ticket is created,
                        // prefilled with the symbol from the ISymbolProvider entry. If that entry
                        // is not a Symbol, the as-cast sets SelectedSymbol to null.
                        if (commandArgs.Ticket == null && commandArgs.ApprovalMode == false)
                        {
                            ticketEntryViewModel.ScreenMode = ScreenMode.CREATE;
                            ticketEntryViewModel.ScreenTicketType = ScreenTicketType.MasterTicket;
                            var symbolDataParameterKey = typeof(ISymbolProvider).Name;

                            if (e.Data.ContainsKey(symbolDataParameterKey) && e.Data[symbolDataParameterKey] != null)
                            {
                                var symbol = e.Data[symbolDataParameterKey] as PricingModelInfrastructure.Models.Symbol;
                                ticketEntryViewModel.SelectedSymbol = symbol;
                            }
                        }
                        if (commandArgs.Ticket != null && !commandArgs.Ticket.IsMasterTicket && !commandArgs.ApprovalMode && string.IsNullOrEmpty(commandArgs.Ticket.TicketNumber))
                        {
                            ticketEntryViewModel.ScreenMode = ScreenMode.CREATE;
                            ticketEntryViewModel.ScreenTicketType = ScreenTicketType.SubTicket;
                            // TicketDetails receives the object that Clone returns, not the
                            // instance the caller holds.
                            ticketEntryViewModel.TicketDetails = (Ticket)commandArgs.Ticket.Clone();
                        }

                        if (commandArgs.Ticket != null && !string.IsNullOrEmpty(commandArgs.Ticket.TicketNumber) && !commandArgs.Ticket.IsMasterTicket && !commandArgs.ApprovalMode)
                        {
                            ticketEntryViewModel.ScreenMode = ScreenMode.MODIFY;
                            ticketEntryViewModel.ScreenTicketType = ScreenTicketType.SubTicket;
                            ticketEntryViewModel.TicketDetails = (Ticket)commandArgs.Ticket.Clone();
                        }

                        // Only the master ticket modify case turns the modification grid actions
                        // on. Approval turns them off, and the other cases leave the view model's
                        // value as it was.
                        if (commandArgs.Ticket != null && !string.IsNullOrEmpty(commandArgs.Ticket.TicketNumber) && commandArgs.Ticket.IsMasterTicket && !commandArgs.ApprovalMode)
                        {
                            ticketEntryViewModel.ScreenMode = ScreenMode.MODIFY;
                            ticketEntryViewModel.CanShowModificationGridActions = true;
                            ticketEntryViewModel.ScreenTicketType = ScreenTicketType.MasterTicket;
                            ticketEntryViewModel.TicketDetails = (Ticket)commandArgs.Ticket.Clone();
                        }

                        // Approval needs a ticket number, and the ticket type follows
                        // IsMasterTicket. Two cases match no branch and open with the view model's
                        // default mode: approval with no ticket, and a master ticket without a
                        // number outside approval.
                        if (commandArgs.Ticket != null && !string.IsNullOrEmpty(commandArgs.Ticket.TicketNumber) && commandArgs.ApprovalMode)
                        {
                            ticketEntryViewModel.ScreenMode = ScreenMode.ApproveReject;
                            ticketEntryViewModel.CanShowModificationGridActions = false;
                            if (commandArgs.Ticket.IsMasterTicket)
                            {
                                ticketEntryViewModel.ScreenTicketType = ScreenTicketType.MasterTicket;
                            }
                            if (!commandArgs.Ticket.IsMasterTicket)
                            {
                                ticketEntryViewModel.ScreenTicketType = ScreenTicketType.SubTicket;
                            }
                            ticketEntryViewModel.TicketDetails = (Ticket)commandArgs.Ticket.Clone();
                        }
                    }
                    // This runs even when the view model or the args are null, so the view is
                    // added in that case too.
                    _windowsManagerService.AddViewToWindow(e.Window, ticketEntryView, false, false, false);
                }
            }
            catch (Exception exception)
            {
                // An exception in any step above, including resolving the view, ends here, and the
                // view is not added.
                InfrastructureFacade.Instance.HandleException(exception);
            }
        }

        #endregion TickerEntry

        #region TickerExec

        /// <summary>
        /// Unlike ticket entry, this requires the ticket under TicketExecutionSummaryArgsKey and
        /// checks whether the summary view is online.
        /// </summary>
        private bool CanExecuteOpenTicketExecutionSummaryGlobalCommand(GlobalCommandEventArgs e)
        {
            return e != null && e.Window != null && e.Data.ContainsKey(TicketExecutionSummaryArgsKey) && e.Data[TicketExecutionSummaryArgsKey] != null
                && _logInStateManagerService.IsOnline(typeof(TicketExecutionSummaryView));
        }

        private void ExecuteOpenTicketExecutionSummaryGlobalCommand(GlobalCommandEventArgs e)
        {
            // This repeats the can-execute checks except the online test, so a direct call with
            // missing data does nothing.
            if (e != null && e.Window != null && e.Data.ContainsKey(TicketExecutionSummaryArgsKey) && e.Data[TicketExecutionSummaryArgsKey] != null)
            {
                try
                {
                    // Only the key's presence matters; a null value still selects order generation
                    // mode.
                    bool openInOrderGenerationMode = e.Data.ContainsKey(OpenInOrderGenerationModeArgsKey);
                    TicketExecutionSummaryView ticketExecutionSummaryView = _container.Resolve<TicketExecutionSummaryView>();
                    // This is a direct cast, so a Model of another type throws
                    // InvalidCastException, which the catch below passes to the exception handler.
                    TicketExecutionSummaryViewModel ticketExecutionSummaryViewModel = (TicketExecutionSummaryViewModel)ticketExecutionSummaryView.Model;
                    // An entry of another type leaves Ticket null through the as-cast.
                    ticketExecutionSummaryViewModel.Ticket = e.Data[TicketExecutionSummaryArgsKey] as VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket;
                    ticketExecutionSummaryViewModel.IsfromUiCommand = true;
                    // In order generation mode the summary starts collapsed. The generation view
                    // is made expandable only if generating orders is enabled; otherwise
                    // ISOrderGenerationViewExpandable keeps its value.
                    if (openInOrderGenerationMode)
                    {
                        ticketExecutionSummaryViewModel.IsTicketSummaryExpanded = false;
                        if (ticketExecutionSummaryViewModel.ISGenerateOrdersEnabled)
                        {
                            ticketExecutionSummaryViewModel.ISOrderGenerationViewExpandable = true;
                        }
                    }
                    _windowsManagerService.AddViewToWindow(e.Window, ticketExecutionSummaryView, false, false, false);
                }
                catch (Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }

        #endregion TickerExec
    }
}
