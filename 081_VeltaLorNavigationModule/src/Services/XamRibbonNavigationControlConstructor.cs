/*
 * Builds WPF and Infragistics ribbon controls from navigation command descriptors, choosing the
 * kind of control from the descriptor's runtime type: ribbon buttons, progress panels, selectable
 * list boxes, or user controls resolved from the Unity container. The button, progress and list
 * controls bind category, subcategory and order attached properties to the descriptor and keep it
 * in Tag. Each list box built is recorded with its owning page and its command's Execute delegate,
 * so a mouse-up on one of its items can run the command with the selected item. WindowClosing must
 * be called for a page to drop its list entries; until then they stay referenced here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VeltaLor.Infrastructure;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Events;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using System.Windows.Controls;
using System.Windows;
using Infragistics.Windows.Ribbon;
using Microsoft.Practices.Unity;
using System.Windows.Data;
using System.Windows.Input;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.AttachedProperties;
using System.Windows.Media;

namespace VeltaLor.NavigationModule.Services
{
    public class XamRibbonNavigationControlConstructor : INavigationControlConstructor
    {
        /// <summary>
        /// Keyed by the list box instance itself. ConstructList is the only place entries are
        /// added, ListboxMouseClick reads them, and WindowClosing is the only place they are
        /// removed.
        /// </summary>
        private readonly Dictionary<ListBox, ComboEditorToolMetaData> _constructedListControls = new Dictionary<ListBox, ComboEditorToolMetaData>();

        #region Construct UIElement

        /// <summary>
        /// Type checks run in a fixed order (button, progress, list, control container), so a
        /// descriptor matching more than one type is built by the first match. Null is returned for
        /// any other descriptor type.
        /// </summary>
        public UIElement ConstructUIElement(INavigationCommandDescryptor command, Page window)
        {
            #region Button

            var buttonCommandDesc = command as ButtonNavigationCommandDescryptor;
            if (buttonCommandDesc != null)
            {
                return ConstructButton(command, window, buttonCommandDesc);
            }

            #endregion

            #region Progress

            var progressCommandDesc = command as ProgressNavigationCommandDescryptor;
            if (progressCommandDesc != null)
            {
                return ConstructProgressBar(command,progressCommandDesc);
            }

            #endregion

            #region ComboButton

            var comboCommand = command as ListNavigationCommandDescryptor;
            if (comboCommand != null)
            {
                return ConstructList(command, window, comboCommand);
            }

            #endregion

            #region ControlContainer

            if (command is ControlCommandCommandDescryptor)
            {
                var controlType = command.Type;
                // The control is resolved by the descriptor's Type; if the resolved object is not
                // a UserControl, the `as` cast yields null and null is returned.
                var instanceControl = InfrastructureFacade.Instance.Container.Resolve(controlType) as UserControl;

                // IsEnabled follows the descriptor only when it has a Command; without one the
                // control keeps its own default enabled state.
                if (instanceControl != null && command.Command != null)
                {
                    instanceControl.SetBinding(UIElement.IsEnabledProperty,
                        new Binding("IsEnabled") { Source = command, Mode = BindingMode.OneWay });
                }
                return instanceControl;
            }

            #endregion

            return null;
        }

        /// <summary>
        /// The returned element is the wrapping panel, not the list box, so callers see the
        /// attached properties and Tag on the panel.
        /// </summary>
        private UIElement ConstructList(INavigationCommandDescryptor command, Page window, ListNavigationCommandDescryptor comboCommand)
        {
            #region Create Editor

            var listUIControll = new ListBox
            {
                SelectionMode = SelectionMode.Single,
                HorizontalAlignment = HorizontalAlignment.Stretch
            };
            // A resource reference, unlike a direct brush value, lets the background follow later
            // changes to that resource.
            listUIControll.SetResourceReference(ListBox.BackgroundProperty, "FoxX_RibbonWatchListBoxBackgroundBrush");
            listUIControll.MinWidth = 100;

            // Add cannot hit a duplicate key because the list box was just created. The method
            // group binds to the Command object now, so Command must be non-null here, and later
            // replacing the descriptor's Command does not change what a click runs.
            _constructedListControls.Add(listUIControll,
                    new ComboEditorToolMetaData
                    {
                        Window = window,
                        Action = comboCommand.Command.Execute,
                        CommandDescryptor = comboCommand                      
                    });
            // MouseUp rather than SelectionChanged, so clicking the already selected item runs the
            // command again; ListboxMouseClick filters out clicks that are not on an item.
            listUIControll.MouseUp += ListboxMouseClick;
            // One-way binding keeps the list's items in step with the descriptor's ListItems.
            var itemsContentBinding = new Binding(nameof(ListNavigationCommandDescryptor.ListItems))
            {
                Source = command,
                Mode = BindingMode.OneWay
            };
            listUIControll.SetBinding(ItemsControl.ItemsSourceProperty, itemsContentBinding);

            #endregion           

           
            var panel = new ToolVerticalWrapPanel
            {
                Children = { listUIControll }
            };

            panel.SetBinding(NavigationControlsAttachedProperties.CategoryProperty, new System.Windows.Data.Binding(nameof(ListNavigationCommandDescryptor.Cat))
            {
                Source = comboCommand,
                Mode = System.Windows.Data.BindingMode.OneWay
            });
            panel.SetBinding(NavigationControlsAttachedProperties.SubCategoryProperty, new System.Windows.Data.Binding(nameof(ListNavigationCommandDescryptor.SubCat))
            {
                Source = comboCommand,
                Mode = System.Windows.Data.BindingMode.OneWay
            });
            panel.SetBinding(NavigationControlsAttachedProperties.OrderProperty, new System.Windows.Data.Binding(nameof(ListNavigationCommandDescryptor.Order))
            {
                Source = comboCommand,
                Mode = System.Windows.Data.BindingMode.OneWay
            });
            panel.Tag = comboCommand;
            return panel;
        }


        private static UIElement ConstructProgressBar(INavigationCommandDescryptor command, ProgressNavigationCommandDescryptor progressCommandDesc)
        {
            #region Text

            var textUIControll = new LabelTool();
            var textBinding = new Binding(nameof(ButtonNavigationCommandDescryptor.Name))
            {
                Source = command,
                Mode = BindingMode.OneWay
            };
            // Width is computed once from the name's length at construction, five units per
            // character: a 6-character name gives 30. That one value sizes the label, image, bar
            // and panel, and it does not change if Name later changes, even though the caption is
            // bound. A null Name throws here.
            double width = ((textBinding.Source as ProgressNavigationCommandDescryptor).Name.Length)*5;


            textUIControll.SetBinding(LabelTool.CaptionProperty, textBinding);
            textUIControll.SetBinding(FrameworkElement.ToolTipProperty, textBinding);
            
            textUIControll.SetValue(FrameworkElement.WidthProperty, width);
            // Heights are fixed: label 20, image 30, bar 10, inside a panel of height 100.
            textUIControll.SetValue(FrameworkElement.HeightProperty, 20D);
            #endregion

            #region Image

            var imageUIControll = new System.Windows.Controls.Image();
            var imageBinding = new Binding(nameof(ProgressNavigationCommandDescryptor.Image))
            {
                Source = command,
                Mode = BindingMode.OneWay
            };          

            imageUIControll.SetBinding(System.Windows.Controls.Image.SourceProperty, imageBinding);

            imageUIControll.Width = width;
            imageUIControll.Height = 30;

            #endregion

            #region Progress

            var progressUIControll = new System.Windows.Controls.ProgressBar();
            progressUIControll.SetValue(FrameworkElement.WidthProperty, width);
            progressUIControll.SetValue(FrameworkElement.HeightProperty, 10D);

            // Minimum, value and maximum are each bound one way, so the bar redraws whenever the
            // descriptor updates any of them.
            var minValueBinding = new System.Windows.Data.Binding(nameof(ProgressNavigationCommandDescryptor.ProgreesMinValue))
            {
                Source = progressCommandDesc,             
                Mode = System.Windows.Data.BindingMode.OneWay
            };
            progressUIControll.SetBinding(System.Windows.Controls.ProgressBar.MinimumProperty, minValueBinding);

            var valueBinding = new Binding(nameof(ProgressNavigationCommandDescryptor.ProgressValue))
            {
                Source = progressCommandDesc,
                Mode = System.Windows.Data.BindingMode.OneWay
            };
            progressUIControll.SetBinding(System.Windows.Controls.ProgressBar.ValueProperty, valueBinding);

            var maxValueBinding = new Binding(nameof(ProgressNavigationCommandDescryptor.ProgressMaxValue))
            {
                Source = progressCommandDesc,
                Mode = System.Windows.Data.BindingMode.OneWay
            };
            progressUIControll.SetBinding(System.Windows.Controls.ProgressBar.MaximumProperty, maxValueBinding);

            #endregion

            #region Panel

            // Children stack top to bottom as image, caption, then progress bar.
            var panel = new StackPanel
            {
                Orientation = System.Windows.Controls.Orientation.Vertical,
                HorizontalAlignment = HorizontalAlignment.Center,
                Children = { imageUIControll, textUIControll, progressUIControll },
                Margin = new Thickness(5, 5, 0, 0),
                Width = width,
                Height = 100
            };

            panel.SetBinding(NavigationControlsAttachedProperties.CategoryProperty, new System.Windows.Data.Binding(nameof(ProgressNavigationCommandDescryptor.Cat))
            {
                Source = progressCommandDesc,
                Mode = System.Windows.Data.BindingMode.OneWay
            });
            panel.SetBinding(NavigationControlsAttachedProperties.SubCategoryProperty, new System.Windows.Data.Binding(nameof(ProgressNavigationCommandDescryptor.SubCat))
            {
                Source = progressCommandDesc,
                Mode = System.Windows.Data.BindingMode.OneWay
            });
            panel.SetBinding(NavigationControlsAttachedProperties.OrderProperty, new System.Windows.Data.Binding(nameof(ProgressNavigationCommandDescryptor.Order))
            {
                Source = progressCommandDesc,
                Mode = System.Windows.Data.BindingMode.OneWay
            });
            panel.Tag = progressCommandDesc;

            #endregion

            return panel;
        }

        private static UIElement ConstructButton(INavigationCommandDescryptor command, Page window, ButtonNavigationCommandDescryptor buttonCommandDesc)
        {
            #region Text & Description

            var textUIControll = new ButtonTool();
            var textBinding = new Binding(nameof(ButtonNavigationCommandDescryptor.Name))
            {
                Source = command,
                Mode = BindingMode.OneWay
            };

            textUIControll.SetBinding(ButtonTool.CaptionProperty, textBinding);
            textUIControll.SetBinding(FrameworkElement.ToolTipProperty, textBinding);
            // Lets the enclosing ribbon group show the button at most as a large image with text.
            textUIControll.SetValue(RibbonGroup.MaximumSizeProperty, RibbonToolSizingMode.ImageAndTextLarge);

            // The image is assigned once rather than bound, and SmallImage is cleared so only the
            // large image is shown; a later change to the descriptor's Image is not reflected.
            if (buttonCommandDesc.Image != null)
            {
                textUIControll.SmallImage = null;
                textUIControll.LargeImage = buttonCommandDesc.Image;
            }


            #endregion

            #region Attached Properties

            textUIControll.SetBinding(NavigationControlsAttachedProperties.CategoryProperty, new System.Windows.Data.Binding(nameof(ButtonNavigationCommandDescryptor.Cat))
            {
                Source = buttonCommandDesc,
                Mode = System.Windows.Data.BindingMode.OneWay
            });
            textUIControll.SetBinding(NavigationControlsAttachedProperties.SubCategoryProperty, new System.Windows.Data.Binding(nameof(ButtonNavigationCommandDescryptor.SubCat))
            {
                Source = buttonCommandDesc,
                Mode = System.Windows.Data.BindingMode.OneWay
            });
            textUIControll.SetBinding(NavigationControlsAttachedProperties.OrderProperty, new System.Windows.Data.Binding(nameof(ButtonNavigationCommandDescryptor.Order))
            {
                Source = buttonCommandDesc,
                Mode = System.Windows.Data.BindingMode.OneWay
            });

            #endregion

            #region Execute

            // These arguments become the command's parameter, so Execute receives both the page
            // and the descriptor of the pressed button.
            var buttonEventArgs = new NavigationCommandDescryptorEventArgs
            {
                Window = window,
                CommandDescryptor = buttonCommandDesc
            };

            textUIControll.CommandParameter = buttonEventArgs;
            textUIControll.Tag = buttonCommandDesc;
            textUIControll.Command = buttonCommandDesc.Command;
            #endregion


            return textUIControll;
        }

        #endregion


        #region Events

        /// <summary>
        /// Walks up the visual tree from the element that received the mouse-up. If a ListBoxItem
        /// is met on the way, the list's command runs with the current selection; clicks on a
        /// scrollbar or empty space meet no item and do nothing. The walk stops at the element that
        /// has no parent, so that root element is never tested.
        /// </summary>
        private void ListboxMouseClick(object sender, MouseButtonEventArgs e)
        {
            var originalSource = e.OriginalSource as DependencyObject;
            while (VisualTreeHelper.GetParent(originalSource) != null)
            {
                if (originalSource is ListBoxItem)
                {
                    // Lists not tracked here, such as those removed by WindowClosing, and lists
                    // with no selection are ignored.
                    if (_constructedListControls.ContainsKey(sender as ListBox) &&
                        (sender as ListBox).SelectedItem != null)
                    {
                        var metaData = _constructedListControls[sender as ListBox];
                        // Arguments carry the list's descriptor, its owning page and the selected
                        // item, then go to the Execute delegate captured in ConstructList.
                        var args = new ListNavigationCommandDescryptorEventArgs(metaData.CommandDescryptor,
                            metaData.Window, (sender as ListBox).SelectedItem);
                        metaData.Action(args);
                    }
                }
                originalSource = VisualTreeHelper.GetParent(originalSource);
            }
        }

        #endregion

        /// <summary>
        /// Removes every tracked list box built for the given page, compared by reference. Walking
        /// indices backwards with ElementAt avoids changing the dictionary during a foreach, which
        /// would throw.
        /// </summary>
        public void WindowClosing(Page window)
        {
            for (var index = _constructedListControls.Count - 1; index >= 0; index--)
            {
                var keyValuePair = _constructedListControls.ElementAt(index);
                if (keyValuePair.Value.Window == window)
                {
                    _constructedListControls.Remove(keyValuePair.Key);
                }
            }
        }



        #region ComboEditorToolMetaData

        /// <summary>
        /// Per-list record holding the owning page, the command's Execute delegate bound at
        /// construction, and the descriptor passed back in the click arguments.
        /// </summary>
        private class ComboEditorToolMetaData
        {
            public Page Window { get; set; }
            public Action<INavigationCommandDescryptorEventArgs> Action { get; set; }
            public ListNavigationCommandDescryptor CommandDescryptor { get; set; }
        }

        #endregion
    }
}
