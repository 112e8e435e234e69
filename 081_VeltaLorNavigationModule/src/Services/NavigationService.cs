using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConnectionState.Events;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Events;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.NavigationModule.Services
{
	public class NavigationService : INavigationService
	{
		#region Fields

		private const string LogFileName = "NavigationService.log";

		private readonly IEventAggregator _iEventAggregator;
		private readonly LocalizationService _localizationService;
		private ILogInStateManagerService _logInStateManagerService;
		private bool _shellInitialized;

		private readonly INavigationControlConstructor _navigationControlConstructor;

		#endregion

		#region Properties

		private readonly BindingList<INavigationCommandDescryptor> _navigationCommandDescryptors = new BindingList<INavigationCommandDescryptor>();
		private readonly BindingList<INavigationCommandDescryptor> _authorizedNavigationCommandDescryptors = new BindingList<INavigationCommandDescryptor>();
		private readonly BindingList<Category> _categories = new BindingList<Category>();
		private readonly List<INavigationCommandDescryptor> _earlyCommands = new List<INavigationCommandDescryptor>();
		private readonly BindingList<SubCategory> _subCategories = new BindingList<SubCategory>();

		#endregion

		#region Constructors

		public NavigationService(IEventAggregator eventAggregator, INavigationControlConstructor navigationControlConstructor,
			LocalizationService localizationService)
		{
			_localizationService = localizationService;
			_localizationService.PropertyChanged += LocalizationServicePropertyChanged;

			_iEventAggregator = eventAggregator;
			_navigationControlConstructor = navigationControlConstructor;

			_iEventAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe(ConnectionStateChanged);
			_iEventAggregator.GetEvent<UserLogedInEvent>().Subscribe(UserLogedInHandler);
			_iEventAggregator.GetEvent<UserLogedOutEvent>().Subscribe(UserLogedOutHandler);
			_iEventAggregator.GetEvent<ShellInitializedEvent>().Subscribe(ShellInitialized);
		}

		#endregion

		#region INavigationService Members

		public void ConstructCategoriesAndSubCategories()
		{
			InfrastructureFacade.Instance.MainWindow.Dispatcher.Invoke(() =>
			{
				if (_logInStateManagerService == null)
					_logInStateManagerService = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();

				_categories.Clear();
				_subCategories.Clear();

				FunctionCode[] userCodes = _logInStateManagerService.GetUserFunctionCodes().ToArray<FunctionCode>();
				foreach (
					FunctionCode code in userCodes.Where(fc => string.IsNullOrEmpty(fc.MasterCode)).OrderBy(fc => fc.Sequence))
				{
					var order = code.Sequence ?? 0;
					if (order > 0) order -= 1;
					Category category = CreateCategory(code.Code, code.EnglishFullName, code.ArabicFullName, order);
					if (category != null)
					{
						foreach (
							FunctionCode functionCode in userCodes.Where(fc => fc.MasterCode == code.Code).Distinct().ToList()
							)
						{
							order = functionCode.Sequence ?? 0;
							if (order > 0) order -= 1;
							CreateSubCategory(functionCode.Code, functionCode.EnglishFullName, functionCode.ArabicFullName, order,
								category);
						}
					}
				}
				RefreshNavigationCommandDescryptors();
			});
		}

		public void RegisterViewNavigationCommand(INavigationCommandDescryptor navigationCommandDescryptor)
		{
			_navigationCommandDescryptors.Add(navigationCommandDescryptor);
			AuthorizeCommand(navigationCommandDescryptor);
		}

		public void UnRegisterViewNavigationCommand(INavigationCommandDescryptor navigationCommandDescryptor)
		{
			if (_navigationCommandDescryptors.Contains(navigationCommandDescryptor))
			{
				_navigationCommandDescryptors.Remove(navigationCommandDescryptor);
				if (_authorizedNavigationCommandDescryptors.Contains(navigationCommandDescryptor))
					_authorizedNavigationCommandDescryptors.Remove(navigationCommandDescryptor);
			}

			_iEventAggregator.GetEvent<NavigationContolsRemovedEvent>().Publish(navigationCommandDescryptor);
		}

		private void RemoveViewNavigationCommand(INavigationCommandDescryptor navigationCommandDescryptor)
		{
			if (_authorizedNavigationCommandDescryptors.Contains(navigationCommandDescryptor))
				_authorizedNavigationCommandDescryptors.Remove(navigationCommandDescryptor);

			_iEventAggregator.GetEvent<NavigationContolsRemovedEvent>().Publish(navigationCommandDescryptor);
		}

		public INavigationCommandDescryptor GetCommandDescriptorByFC(string functionCode)
		{
			if (_logInStateManagerService == null)
				_logInStateManagerService = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();

			if (_navigationCommandDescryptors != null)
				foreach (INavigationCommandDescryptor cd in _navigationCommandDescryptors)
				{
					string fc = cd.FunctionCode ?? _logInStateManagerService.GetFunctionCodeString(cd.Type);

					if (functionCode == fc)
						return cd;
				}

			return null;
		}

		public BindingList<INavigationCommandDescryptor> GetRegisteredNavigationCommandsDescryptors()
		{
			return _authorizedNavigationCommandDescryptors;
		}

		public bool IsNavigationCoomandAvailable(INavigationCommandDescryptor navigationCommandDescryptor)
		{
			return true;
		}

		public UIElement ConstructUIElement(INavigationCommandDescryptor command, Page window)
		{
			return _navigationControlConstructor.ConstructUIElement(command, window);
		}

		public INavigationCommandDescryptor GetCommandDescryptorByEnglishName(string commandDescryptorByEnglishName)
		{
			return
				_navigationCommandDescryptors.Where(cd => cd.Key == commandDescryptorByEnglishName).Single();
		}

		public int GetMaxSequence(string masterFunctionCode)
		{
			int max = 0;

			if (_logInStateManagerService.CurrentUser != null)
			{
				max = _logInStateManagerService.CurrentUser.FunctionsCodes.Max(f => f.Sequence ?? 0) + 1;
			}

			return max;
		}

		#endregion

		#region Services & Faciliteies

		private Category CreateCategory(string key, string categoryEnglishName, string categoryArabicName, int order)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new Exception("This category name is empty");
			}

			if (_categories.Where(c => c.Key == key).Count() > 0)
			{
				throw new Exception("This category is allready exists");
			}

			var category = new Category(key, categoryArabicName, categoryEnglishName, order);
			_categories.Add(category);
			return category;
		}

		private void CreateSubCategory(string key, string subCategoryEnglishName, string subCategoryArabicName, int order,
			Category category)
		{
			if (category == null)
			{
				throw new NullReferenceException("category");
			}

			if (string.IsNullOrEmpty(key))
			{
				throw new Exception("This category name is empty");
			}

			if (_subCategories.Where(c => c.Key == key).Count() > 0)
			{
				throw new Exception("This category is allready exists");
			}

			var subCategory = new SubCategory(key, subCategoryArabicName, subCategoryEnglishName, order, category);
			_subCategories.Add(subCategory);
		}

		private void LocalizationServicePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			for (int i = 0; i < _navigationCommandDescryptors.Count; ++i)
			{
				IVisibleNavigationCommandDescryptor iVcd = _navigationCommandDescryptors[i] as IVisibleNavigationCommandDescryptor;
				if (iVcd != null)
				{
					iVcd.NotifyAll();

					if (iVcd.Cat != null)
						iVcd.Cat.NotifyAll();

					if (iVcd.SubCat != null)
						iVcd.SubCat.NotifyAll();
				}
			}
		}

		#endregion

		#region Event Handlers

		private void ConnectionStateChanged(ConnectionState obj)
		{
			RaiseCanExecuteChanged();
		}

		private void RaiseCanExecuteChanged()
		{
			foreach (INavigationCommandDescryptor cd in _navigationCommandDescryptors)
			{
				if (cd.Command != null)
					cd.Command.RaiseCanExecuteChanged();

				//get controls that trigger navigation command
				if (cd is ControlCommandCommandDescryptor)
					(cd as ControlCommandCommandDescryptor).OnPropertyChanged("IsEnabled");
			}
		}

		private void UserLogedInHandler(VeltaLor.LogInInfrastructure.Models.User obj)
		{
			try
			{
				ConstructCategoriesAndSubCategories();
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.HandleException(ex);
			}
		}

		private void UserLogedOutHandler(VeltaLor.LogInInfrastructure.Models.User obj)
		{
			try
			{
				RaiseCanExecuteChanged();
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.HandleException(ex);
			}
		}

		private void RefreshNavigationCommandDescryptors()
		{
			for (int i = 0;i < _navigationCommandDescryptors.Count;++i)
			{
				var commandDescryptor = _navigationCommandDescryptors[i];
				AuthorizeCommand(commandDescryptor);
			}

			foreach (var early in _earlyCommands)
			{
				_iEventAggregator.GetEvent<NavigationContolsChangedEvent>().Publish(early);
			}

			for (int i = 0;i < _authorizedNavigationCommandDescryptors.Count;++i)
			{
				INavigationCommandDescryptor commandDescryptor = _authorizedNavigationCommandDescryptors[i];
				if (commandDescryptor.Command != null)
					commandDescryptor.Command.RaiseCanExecuteChanged();

				//get controls that trigger navigation command
				var cd = commandDescryptor as ControlCommandCommandDescryptor;
				if (cd != null)
					cd.OnPropertyChanged("IsEnabled");
			}
		}

		private void ShellInitialized(bool initialized)
		{
			_shellInitialized = initialized;
		}
		#endregion

		#region Helping Methods

		private void AuthorizeCommand(INavigationCommandDescryptor navigationCommandDescryptor)
		{
			if (_authorizedNavigationCommandDescryptors.Contains(navigationCommandDescryptor))
			{
				ValidateCommandProperties(navigationCommandDescryptor);
				return;
			}

			if (_logInStateManagerService == null)
				_logInStateManagerService = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();

			if (navigationCommandDescryptor != null)
			{
				if (_logInStateManagerService.IsAuthorized(navigationCommandDescryptor.Type, true) ||
						(navigationCommandDescryptor.FunctionCode != null && _logInStateManagerService.HasFunction(navigationCommandDescryptor.FunctionCode)))
				{
					FunctionCode fc = _logInStateManagerService.GetFunctionCodeObject(navigationCommandDescryptor.FunctionCode) ??
						_logInStateManagerService.GetFunctionCode(navigationCommandDescryptor.Type);

					if (fc != null)
					{
						var vcd = navigationCommandDescryptor as IVisibleNavigationCommandDescryptor;
						if (vcd != null)
						{
							if ((navigationCommandDescryptor is ProgressNavigationCommandDescryptor) == false)
							{
								vcd.EnName = fc.EnglishFullName;
								vcd.ArName = fc.ArabicFullName;
							}
							int order = fc.Sequence ?? 0;
							if (order > 0) order -= 1;
							vcd.Order = order;

							SubCategory subCat = _subCategories.FirstOrDefault(c => c.Key == fc.MasterCode);
							if (subCat != null)
							{
								Category cat = subCat.Category;
								if(cat != null)
								{
									vcd.Cat = cat;
									vcd.SubCat = subCat;
								}
							} 
							else
							{
								CreateMissingSubCat(order, vcd, fc);
							}
						}
					}
					_authorizedNavigationCommandDescryptors.Add(navigationCommandDescryptor);

					if (_shellInitialized)
					{
					_iEventAggregator.GetEvent<NavigationContolsChangedEvent>().Publish(navigationCommandDescryptor);
					}
					else
					{
						_earlyCommands.Add(navigationCommandDescryptor);
					}
				}
				else
				{
					if (_earlyCommands.Contains(navigationCommandDescryptor) == false)
						RemoveViewNavigationCommand(navigationCommandDescryptor);
				}
			}
		}

		private void ValidateCommandProperties(INavigationCommandDescryptor navigationCommandDescryptor)
		{
			FunctionCode fc = _logInStateManagerService.GetFunctionCodeObject(navigationCommandDescryptor.FunctionCode) ??
						_logInStateManagerService.GetFunctionCode(navigationCommandDescryptor.Type);

			if (fc == null)
			{
				if (_earlyCommands.Contains(navigationCommandDescryptor) == false)
					RemoveViewNavigationCommand(navigationCommandDescryptor);
				return;
			}

			var vcd = navigationCommandDescryptor as IVisibleNavigationCommandDescryptor;
			if (vcd != null)
			{
				if ((navigationCommandDescryptor.SubCat == null) ||(navigationCommandDescryptor.Cat == null))
				{
					var order = fc.Sequence ?? 0;
					if (order > 0) order -= 1;
					vcd.Order = order;

					SubCategory subCat = _subCategories.FirstOrDefault(c => c.Key == fc.MasterCode);
					if (subCat != null)
					{
						Category cat = subCat.Category;
						if(cat != null)
						{
							vcd.Cat = cat;
							vcd.SubCat = subCat;
						}
					} 
					else
					{
						CreateMissingSubCat(order, vcd, fc);
					}
				}
			}
		}

		private void CreateMissingSubCat(int order, IVisibleNavigationCommandDescryptor vcd, FunctionCode fc)
		{
			var subCatFc = _logInStateManagerService.GetUserFunctionCodes().FirstOrDefault(f => f.Code == fc.MasterCode);
			if (subCatFc == null)
			{
				return;
			}

			var catFc = _logInStateManagerService.GetUserFunctionCodes().FirstOrDefault(f => f.Code == subCatFc.MasterCode);
			if (catFc == null)
			{
				return;
			}

			var cat = _categories.FirstOrDefault(c => c.Key == catFc.Code);
			if (cat == null)
			{
				 var category = CreateCategory(catFc.Code, catFc.EnglishFullName, catFc.ArabicFullName, order);
				 CreateSubCategory(subCatFc.Code, subCatFc.EnglishFullName, subCatFc.ArabicFullName, order, category);
				 vcd.Cat = category;
				 vcd.SubCat = _subCategories.FirstOrDefault(c => c.Key == fc.MasterCode);
				 return;
			}

			CreateSubCategory(subCatFc.Code, subCatFc.EnglishFullName, subCatFc.ArabicFullName, order, cat);
			vcd.Cat = cat;
		 	vcd.SubCat = _subCategories.FirstOrDefault(c => c.Key == fc.MasterCode);
		}
		#endregion
	}
}
