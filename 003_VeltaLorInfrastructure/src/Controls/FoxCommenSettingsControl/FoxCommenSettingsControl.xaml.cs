/*
 * Lets the user pick a font family from the installed system fonts and a size from a fixed list,
 * and exposes the choices as dependency properties and routed events. Each combo box's
 * SelectionChanged copies the selected item into SelectedFont or SelectedFontSize, raises
 * PropertyChanged, and then raises the matching direct routed event. On each localization change
 * the control swaps the font item template, resets its direction and rebinds both lists while
 * keeping the current selections. Unloaded removes the localization subscription until Loaded
 * restores it, but it detaches the selection handlers only when the view model reports that its
 * view is closing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.ComponentModel;

namespace VeltaLor.Infrastructure.Controls.FoxCommenSettingsControl
{
    /// <summary>
    /// Interaction logic for FoxCommenSettingsControl.xaml
    /// </summary>
    public partial class FoxCommenSettingsControl : UserControl, INotifyPropertyChanged
    {
        private static readonly FontFamily Defaultfont = new FontFamily("Segoe UI");
        /// <summary>
        /// Both properties trigger a re-render on change. Until a selection is made they hold their
        /// defaults, Segoe UI and 12.
        /// </summary>
        public static readonly DependencyProperty SelectedFontProperty = DependencyProperty.Register("SelectedFont", typeof(FontFamily), typeof(FoxCommenSettingsControl),
                                                                                                                                new FrameworkPropertyMetadata(Defaultfont, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty SelectedFontSizeProperty = DependencyProperty.Register("SelectedFontSize", typeof(double), typeof(FoxCommenSettingsControl),
                                                                                                                                new FrameworkPropertyMetadata(12.0, FrameworkPropertyMetadataOptions.AffectsRender));

        #region Constructors

        public FoxCommenSettingsControl()
        {
            InitializeComponent();

            // In the designer the shared localization object is never touched, so the control uses
            // left-to-right and does not subscribe.
            this.FlowDirection = DesignerProperties.GetIsInDesignMode(this) ? FlowDirection.LeftToRight : InfrastructureFacade.Instance.Localization.FlowDirection;
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                InfrastructureFacade.Instance.Localization.PropertyChanged += Localization_PropertyChanged;
            }
            
            SettingFont.ItemsSource = Fonts;
            SettingFontSize.ItemsSource = FontSizes;

            SettingFont.SelectionChanged += Font_SelectionChanged;
            SettingFontSize.SelectionChanged += FontSize_SelectionChanged;

            this.Unloaded += FoxCommenSettingsControl_Unloaded;
            this.Loaded += FoxCommenSettingsControl_Loaded;

            ApplyDataTemplate();
        }

        private void FoxCommenSettingsControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                InfrastructureFacade.Instance.Localization.PropertyChanged -= Localization_PropertyChanged;
                InfrastructureFacade.Instance.Localization.PropertyChanged += Localization_PropertyChanged;
            }
        }

        private void FoxCommenSettingsControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InfrastructureFacade.Instance.Localization.PropertyChanged -= Localization_PropertyChanged;

            var commenFontsettingsControl = sender as FoxCommenSettingsControl;
            if (commenFontsettingsControl != null)
            {
                // The selection handlers stay attached when the control unloads for any other
                // reason, so a reloaded control keeps reacting. They are removed only when
                // DataContext is a ViewModelBase whose ViewCloseRequested is true.
                if (commenFontsettingsControl.DataContext is PrismExtensions.ViewModelBase &&
                    (commenFontsettingsControl.DataContext as PrismExtensions.ViewModelBase).ViewCloseRequested)
                {
                    SettingFont.SelectionChanged -= Font_SelectionChanged;
                    SettingFontSize.SelectionChanged -= FontSize_SelectionChanged;
                }
            }
        }

        #endregion Constructors
                      
        #region Event Handling
        public ICollection<FontFamily> Fonts
        {
            get
            {
                return System.Windows.Media.Fonts.SystemFontFamilies;
            }
        }

        public List<double> FontSizes
        {
            get
            {
                // A new list is built on every read, so each rebinding of ItemsSource gets a fresh
                // instance. Only these nine sizes can be selected in the box.
                return new List<double>() { 8, 9, 10, 11, 12, 14, 16, 18, 20 };
            }
        }

        [CategoryAttribute("FoxCommenSettingsControl")]
        public double SelectedFontSize
        {
            get
            {
                return (double)GetValue(SelectedFontSizeProperty);
            }
            set
            {
                SetValue(SelectedFontSizeProperty, value);
                // The CLR setter raises PropertyChanged, but a value set through SetValue or a
                // binding bypasses this code.
                OnPropertyChanged("SelectedFontSize");
            }
        }

        [CategoryAttribute("FoxCommenSettingsControl")]
        public FontFamily SelectedFont
        {
            get
            {
                return (FontFamily)GetValue(SelectedFontProperty);
            }
            set
            {
                SetValue(SelectedFontProperty, value);
                OnPropertyChanged("SelectedFont");
            }
        }

        private void Localization_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ApplyDataTemplate();
            this.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            SettingFont.ItemsSource = Fonts;

            // Saves the current font, clears both the property and the combo selection, then
            // selects the saved font again. Clearing first makes the reselection register as a
            // change. That change fires Font_SelectionChanged, which writes the font back into
            // SelectedFont and raises FontSelectionChanged.
            FontFamily selectedItemFont = SelectedFont;
            SelectedFont = null;
            SettingFont.SelectedItem = null;
            SettingFont.SelectedItem = selectedItemFont;

            SettingFontSize.ItemsSource = FontSizes;
            SettingFontSize.SelectedItem = SelectedFontSize;
            // An empty property name tells listeners that every property may have changed.
            OnPropertyChanged(string.Empty);
        }

        private void ApplyDataTemplate()
        {
            // The Arabic language uses the FontDisplay application resource; every other case,
            // including design mode, uses EnglishFontDisplay. If the key is missing from
            // Application.Current.Resources, the cast yields a null template.
            if (!DesignerProperties.GetIsInDesignMode(this) && InfrastructureFacade.Instance.Localization.IsArabic)
            {
                SettingFont.ItemTemplate = (DataTemplate)System.Windows.Application.Current.Resources["FontDisplay"];
            }
            else
            {
                SettingFont.ItemTemplate = (DataTemplate)System.Windows.Application.Current.Resources["EnglishFontDisplay"];
            }
        }
        #endregion Event Handling

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged event
        /// </summary>
        /// <param name="propertyName">Name of the property to be raised as changed</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list, even if a handler unsubscribes in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
        #endregion INotifyPropertyChanged Members
		
		#region  Custom Routed Events
        /// <summary>
        /// With direct routing, only handlers attached to this control receive the event; it does
        /// not bubble to parents.
        /// </summary>
        public static readonly RoutedEvent FontSelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "FontSelectionChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(FoxCommenSettingsControl));

        public event RoutedEventHandler FontSelectionChanged
        {
            add { AddHandler(FontSelectionChangedEvent, value); }
            remove { RemoveHandler(FontSelectionChangedEvent, value); }
        }

        private void Font_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem can be null here, for example while Localization_PropertyChanged clears
            // the selection, and it is stored as it is.
            this.SelectedFont = (FontFamily)SettingFont.SelectedItem;
            RaiseEvent(new RoutedEventArgs(FontSelectionChangedEvent));
        }

        public static readonly RoutedEvent FontSizeSelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "FontSizeSelectionChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(FoxCommenSettingsControl));

        public event RoutedEventHandler FontSizeSelectionChanged
        {
            add { AddHandler(FontSizeSelectionChangedEvent, value); }
            remove { RemoveHandler(FontSizeSelectionChangedEvent, value); }
        }

        private void FontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SettingFontSize.SelectedItem == null)
            {
                return;
            }

            this.SelectedFontSize = (double)SettingFontSize.SelectedItem;
            RaiseEvent(new RoutedEventArgs(FontSizeSelectionChangedEvent));
        }
        #endregion  Custom Routed Events
    }
}
