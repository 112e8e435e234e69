/*
 * Searches future options through a SOAP client and saves the rows the user has checked.
 * Search_Click and CreateButton_Click each start a thread-pool task that brackets Search or Save
 * with StartBusyTask and EndBusyTask. Both methods read their criteria from the shared view model,
 * and they post message boxes back through the Dispatcher because they run off the UI thread.
 * Search turns service results into OptionsGridData rows and stores them in the view model's
 * Options. Save sends only the rows whose IsChecked is set, so a search must fill Options before
 * Create has anything to send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Microsoft.Practices.Prism.Events;
using VeltaLor.FoxX.LogInInModule.Services;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using static VeltaLor.FoxX.OrderEntryModule.Options.OptionCreationViewModel;
using VeltaLor.FoxX.OrderEntryModule.SearchServiceReference;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.OrderEntryModule.Options
{
    /// <summary>
    /// Interaction logic for OptionCreation.xaml
    /// </summary>
    public partial class OptionCreation : FoxViewBase
    {
        public const string FunctionCode = "FOXX20227";
        private LogInStateManagerService _logInStateManagerService;
        private OptionCreationViewModel _viewModel;
        private readonly IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// There is one client per view instance, built from the named endpoint configuration, and
        /// every search and save call from this view uses it, including calls made on background
        /// tasks.
        /// </summary>
        private searchfutureoptionservicePortTypeClient svc = new searchfutureoptionservicePortTypeClient("searchfutureoptionserviceHttpSoap11Endpoint");


        public OptionCreation(OptionCreationViewModel viewModel, IWindowsManagerService windowsManagerService,
            LogInStateManagerService logInStateManagerService)
        {
            InitializeComponent();

            MaintainOrderGrid.InAutoFitMode = true;
            // With stretching turned off, the table view keeps the auto-fitted column widths
            // instead of widening columns to fill the grid.
            if(MaintainOrderGrid.View is Xceed.Wpf.DataGrid.Views.TableView)
            {
                (MaintainOrderGrid.View as Xceed.Wpf.DataGrid.Views.TableView).ColumnStretchMode = Xceed.Wpf.DataGrid.Views.ColumnStretchMode.None;
            }

            // Model and _viewModel refer to the same instance, and OwnerView lets the view model
            // reach back to this view.
            Model = _viewModel = viewModel;
            Model.OwnerView = this;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;

        }

        private void chkSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Copies the header checkbox state to every row currently in Options.
            foreach (var item in _viewModel.Options)
            {
                item.IsChecked = (sender as CheckBox).IsChecked.Value;
            }
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            _windowsManagerService.RemoveViewFromWindow(this);
        }

        private void CreateButton_Click(object sender, RoutedEventArgs e)
        {
            // The task keeps the UI thread responsive during the service call, and the finally
            // block clears the busy state even when Save throws.
            Task.Run(() =>
            {
                StartBusyTask();
                try
                {
                    Save();
                }
                catch (Exception exe)
                {
                    // Failures are written with a stack trace to OptionCreation.log. The message
                    // box is then posted through the Dispatcher because this code runs on a
                    // thread-pool thread.
                    Infrastructure.InfrastructureFacade.Instance.Logger.Log("Save : " + exe.Message + " \n " + InfrastructureFacade.Instance.GetStackTrace(), Microsoft.Practices.Prism.Logging.Category.Exception,Microsoft.Practices.Prism.Logging.Priority.High, "OptionCreation.log");
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _viewModel.ShowCustomMessageBox(MessageBoxButton.OK, exe.Message, "Error Saving", "Error Saving", "", "");
                    }));
                }
                finally
                {
                    EndBusyTask();
                }
            });
        }

        private void Save()
        {
            // Builds one SaveFutureModel per checked row, so 3 rows with 2 checked send an array
            // of 2, and none checked sends an empty array. Most fields come from the row's
            // OriginalDS, but exercise style and commodity code are read from the current view
            // model selections, so changing those after a search changes what is saved.
            var Saving = svc.save(new SaveFutureOptionModel
            {
                userId = _logInStateManagerService.CurrentUser.ID,
                language = Constants.WebServiceLang,
                sessionID = Constants.SESSION_FOR_DEMO,
                models = _viewModel.Options.Where(x => x.IsChecked).Select(x => new SaveFutureModel
                {
                    currencyCode = x.OriginalDS.currencyCode,
                    description = x.OriginalDS.description,
                    endDate = x.OriginalDS.expirationDate,
                    optionType = x.OriginalDS.putCallCode,
                    status = x.OriginalDS.status,
                    strikePrice = x.OriginalDS.strikePrice,
                    exerciseType = _viewModel.SelectedExerciseStyle,
                    commodityCode = _viewModel.Symbol.ID,
                    market = null,
                    product = x.OriginalDS.identifier,
                    productType =x.OriginalDS.identifierType
                }).ToArray()
            });

            // A reply code of "E" gives the title "Error Saving", and any other code gives
            // "Saving". The server's replyMessage is shown in both cases.
            var messageTitle = Saving.replyCode == "E" ? "Error Saving" : "Saving";
            Dispatcher.BeginInvoke(new Action(() =>
            {
                _viewModel.ShowCustomMessageBox(MessageBoxButton.OK, Saving.replyMessage, messageTitle, messageTitle, "", "");
            }));
        }

        /// <summary>
        /// Turns the view model selections into a search request and maps the reply to grid rows.
        /// When the reply is empty, it disables Create, shows a notice and returns an empty list.
        /// </summary>
        private List<OptionsGridData> Search()
        {
            SearchFutureOptionModel searchCriteria = new SearchFutureOptionModel();

            //Request building
            searchCriteria.futureOptionsTypes = _viewModel.SelectedOptionSearchType;
            // A null strike price text sends no strike filter at all, rather than a comparison
            // against zero.
            if (_viewModel.SelectedStrikePrice == null)
            {
                searchCriteria.strikePrice = null;
            }
            else
            {
                // decimal.Parse uses the current culture, and text it cannot parse throws.
                // Search_Click catches that exception and shows it as a message box.
                searchCriteria.strikePrice = new NumericComparisonModel()
                {
                    comparisonOperator = _viewModel.SelectedStrikePriceOp,
                    value = decimal.Parse(_viewModel.SelectedStrikePrice)
                };
            }

            searchCriteria.sessionID = Constants.SESSION_FOR_DEMO;
            searchCriteria.exerciseStyle = _viewModel.SelectedExerciseStyle;
            // "All" becomes null, so no put/call filter is sent.
            searchCriteria.putCall = _viewModel.SelectedPutCall == "All" ? null: _viewModel.SelectedPutCall;
            searchCriteria.assetStatus = _viewModel.SelectedOptionProductStatus;
            // Maps the selected identifier type name to its ID. First throws if no entry in
            // IdentifierTypes has that name.
            searchCriteria.identifierType = string.IsNullOrEmpty(_viewModel.SelectedIdentifierType) ? null : _viewModel.IdentifierTypes.First(x => x.Name == _viewModel.SelectedIdentifierType).ID;
            searchCriteria.identifier = _viewModel.IsIdentifierEnabled ? _viewModel.SelectedIdentifier : null;
            // The currency filter is always a one-element array holding the selected currency's
            // Name.
            searchCriteria.currencyCodes = new string[] { _viewModel.Currency.Name };
            // Both null and DateTime.MinValue mean no date filter. Otherwise the date is sent as a
            // four-digit year, two-digit month and two-digit day joined by hyphens.
            searchCriteria.expirationDate =
                (_viewModel.SelectedExpirationDate == DateTime.MinValue ||
                _viewModel.SelectedExpirationDate == null)
                ? null
                :  new DateComparisonModel() { comparisonOperator = _viewModel.SelectedExpirationDateOp, value = _viewModel.SelectedExpirationDate.Value.ToString("yyyy-MM-dd") };
            //End building

            var responseMessage = svc.search(searchCriteria);
            if (responseMessage.result != null && responseMessage.result.Count() > 0)
            {
                // RIC takes the result's identifierType. OriginalDS keeps the raw result, which
                // Save later reads.
                return responseMessage.result.Select(x => new OptionsGridData(_viewModel)
                {
                    Description = x.description,
                    Identifier = x.identifier,
                    RIC = x.identifierType,
                    Source = x.source,
                    OriginalDS = x
                }).ToList();
            }

            _viewModel.CreateEnabled = false;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // The server message is appended on a new line unless replyMessage is exactly
                // "Success".
                _viewModel.ShowCustomMessageBox(MessageBoxButton.OK, "No data returned, please review search criteria" + (responseMessage.replyMessage == "Success" ? "": Environment.NewLine + "Server message : "+ responseMessage.replyMessage), "Search", "Search", "", "");
            }));
            return new List<OptionsGridData>();
        }
        private void Search_Click(object sender, RoutedEventArgs e)
        {
            Task.Run(() =>
            {
                StartBusyTask();

                // The default is an empty list, so a failed search clears Options instead of
                // leaving the previous rows in place.
                var searchResult = new List<OptionsGridData>();

                try
                {
                    searchResult = Search();
                }
                catch (Exception exe)
                {
                    Infrastructure.InfrastructureFacade.Instance.Logger.Log("Search : " + exe.Message + " \n " + InfrastructureFacade.Instance.GetStackTrace(), Microsoft.Practices.Prism.Logging.Category.Exception,Microsoft.Practices.Prism.Logging.Priority.High, "OptionCreation.log");
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _viewModel.ShowCustomMessageBox(MessageBoxButton.OK, exe.Message, "Search", "Search", "", "");
                    }));
                }
                _viewModel.Options = searchResult;

                EndBusyTask();
            });
        }
        private void singleCheck_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Resets only the search criteria. Options, Currency and Symbol keep their values.
        /// </summary>
        private void BtnClearAll_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.SelectedExerciseStyle = null;
            _viewModel.SelectedExpirationDate = null;
            _viewModel.SelectedExpirationDateOp = null;
            _viewModel.SelectedIdentifier = null;
            _viewModel.SelectedIdentifierType = null;
            _viewModel.SelectedOptionProductStatus = null;
            _viewModel.SelectedOptionSearchType = null;
            _viewModel.SelectedPutCall = null;
            _viewModel.SelectedStrikePrice = null;
            _viewModel.SelectedStrikePriceOp = null;
            _viewModel.ClearAllEnabled = false;
        }
    }
}
