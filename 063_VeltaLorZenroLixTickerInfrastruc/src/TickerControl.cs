/*
 * Scrolls templated items through a strip using a dispatcher timer and two storyboards that
 * animate the strip's Canvas.Right to 0. Models from DataSource, AddItems or AddItem become
 * numbered TickerItem objects in ItemsQueue. A timer tick that finds the strip at rest dequeues an
 * item and appends it to SPTickerContent. It then offsets the strip by that item's width, animates
 * it in, and removes older items that no longer fit the visible width. In marquee mode removed
 * items are re-queued in index order, with WaitingQueue holding ones that cannot follow yet, so
 * content loops; otherwise they are parked in UnusedAnimatedItems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Models;
using Timer = System.Windows.Threading.DispatcherTimer;

namespace VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl
{
    public partial class TickerControl : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// Age limit in seconds used only in non-marquee mode: above 0, DequeueTickerItem skips
        /// items older than this while others are still queued, and 0 turns the check off.
        /// </summary>
        public static readonly DependencyProperty MaxQueueDelayTimeInSecsProperty =
            DependencyProperty.Register("MaxQueueDelayTimeInSecs", typeof (int), typeof (TickerControl),
                new FrameworkPropertyMetadata(0));

        public int MaxQueueDelayTimeInSecs
        {
            get { return (int) GetValue(MaxQueueDelayTimeInSecsProperty); }
            set { SetValue(MaxQueueDelayTimeInSecsProperty, value); }
        }

        /// <summary>
        /// Read as a percentage: RefreshAnimationSpeed divides it by 100 and clamps to 0..1, so the
        /// default 0.5 means half a percent and anything above 100 acts as 100.
        /// </summary>
        public static readonly DependencyProperty TickerSpeedProperty =
            DependencyProperty.Register("TickerSpeed", typeof (double), typeof (TickerControl),
                new FrameworkPropertyMetadata(0.5, DependencyPropertyChanged));

        public double TickerSpeed
        {
            get { return (double) GetValue(TickerSpeedProperty); }
            set { SetValue(TickerSpeedProperty, value); }
        }

        /// <summary>
        /// Displayed plus parked items; TimerTick uses the parity of this count to choose between
        /// the two storyboards.
        /// </summary>
        private int ItemCount
        {
            get { return UnusedAnimatedItems.Count + SPTickerContent.Children.Count; }
        }

        private bool IsQueueEmpty
        {
            get { return QueueLength == 0; }
        }

        /// <summary>
        /// Includes WaitingQueue, which only marquee mode ever fills.
        /// </summary>
        private int QueueLength
        {
            get { return WaitingQueue.Count + ItemsQueue.Count; }
        }

        /// <summary>
        /// Key of a DataTemplate resource; on change it is looked up and applied to every item, and
        /// a key that finds nothing throws.
        /// </summary>
        public static readonly DependencyProperty TickerTemplateNameProperty =
            DependencyProperty.Register("TickerTemplateName", typeof (string), typeof (TickerControl),
                new FrameworkPropertyMetadata("", DependencyPropertyChanged));

        public string TickerTemplateName
        {
            get { return (string) GetValue(TickerTemplateNameProperty); }
            set { SetValue(TickerTemplateNameProperty, value); }
        }

        private DataTemplate _tickerTemplate;

        /// <summary>
        /// Setting it re-templates every item in all four collections, including those currently on
        /// screen, so existing and new items render alike.
        /// </summary>
        public DataTemplate TickerTemplate
        {
            get { return _tickerTemplate; }
            set
            {
                _tickerTemplate = value;
                foreach (var tickerItem in ItemsQueue)
                    tickerItem.ContentTemplate = value;

                foreach (var tickerItem in WaitingQueue)
                    tickerItem.ContentTemplate = value;

                foreach (var item in SPTickerContent.Children)
                    ((TickerItem) item).ContentTemplate = value;

                foreach (var tickerItem in UnusedAnimatedItems)
                    tickerItem.ContentTemplate = value;
            }
        }

        /// <summary>
        /// Defaults to Pricing; the change callback derives IsMarquee from it.
        /// </summary>
        public static readonly DependencyProperty TickerTypeProperty =
            DependencyProperty.Register("TickerType", typeof (TickerType), typeof (TickerControl),
                new FrameworkPropertyMetadata(TickerType.Pricing, DependencyPropertyChanged));

        public TickerType TickerType
        {
            get { return (TickerType) GetValue(TickerTypeProperty); }
            set { SetValue(TickerTypeProperty, value); }
        }

        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof (IEnumerable<BaseModel>), typeof (TickerControl),
                new FrameworkPropertyMetadata(DependencyPropertyChanged));

        public IEnumerable<BaseModel> DataSource
        {
            get { return (IEnumerable<BaseModel>) GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        /// <summary>
        /// Shared change callback; WPF invokes it only when a property's effective value actually
        /// changes.
        /// </summary>
        private static void DependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tickerControl = d as TickerControl;
            if (tickerControl != null)
            {
                // The collection-changed subscription moves from the old source to the new one
                // before the rebuild, so only the current source can feed items in.
                if (e.Property == DataSourceProperty)
                {
                    var oldObservableCollection = e.OldValue as INotifyCollectionChanged;
                    if (oldObservableCollection != null)
                        oldObservableCollection.CollectionChanged -= ((TickerControl) d).OnSourceObservableCollectionChanged;

                    var observableCollection = e.NewValue as INotifyCollectionChanged;
                    if (observableCollection != null)
                        observableCollection.CollectionChanged += ((TickerControl) d).OnSourceObservableCollectionChanged;

                    tickerControl.InitializeData();
                }
                else
                    if (e.Property == TickerSpeedProperty)
                    {
                        // Pausing first lets ResumeTicker restart the running animation from its
                        // present offset using the recomputed speed.
                        tickerControl.SuspendTicker();
                        tickerControl.RefreshAnimationSpeed();
                        tickerControl.ResumeTicker();
                    }
                    else
                        if (e.Property == TickerTemplateNameProperty)
                        {
                            // A key that resolves to nothing, or to something other than a
                            // DataTemplate, leaves the template null and leads to the exception
                            // below.
                            tickerControl.TickerTemplate =
                                tickerControl.TryFindResource(tickerControl.TickerTemplateName) as DataTemplate;
                            if (tickerControl.TickerTemplate == null)
                                throw new NullReferenceException("A resource With the name '" +
                                                                  tickerControl.TickerTemplateName + "', could not be found.");
                        }
                        else
                            if (e.Property == TickerTypeProperty)
                            {
                                // Only Trading shows each item once; Announcements and Pricing
                                // loop their items as a marquee.
                                tickerControl.IsMarquee = false;
                                switch (tickerControl.TickerType)
                                {
                                    case TickerType.Trading:
                                        break;
                                    case TickerType.Announcements:
                                        tickerControl.IsMarquee = true;
                                        break;
                                    case TickerType.Pricing:
                                        tickerControl.IsMarquee = true;
                                        break;
                                    default:
                                        throw new ArgumentOutOfRangeException();
                                }
                            }
            }
        }
        #endregion

        /// <summary>
        /// When true, items that scroll out are re-queued so the content loops, and an empty queue
        /// yields placeholder items instead of stopping the strip.
        /// </summary>
        public bool IsMarquee
        {
            get;
            private set;
        }

        /// <summary>
        /// Width units per millisecond, since every interval is computed as distance / speed; with
        /// the current constants it is never below 0.05, so those divisions never divide by zero.
        /// </summary>
        private double CurrentSpeed
        {
            get;
            set;
        }

        /// <summary>
        /// While true, TimerTick starts no new item and only reschedules itself.
        /// </summary>
        private bool IsSuspended
        {
            get;
            set;
        }

        // Event Handlers
        private event TickerItemDoubleClickHandler PrivateTickerItemDoubleClick;

        /// <summary>
        /// Records each subscriber added through TickerItemDoubleClick so ReleaseEventsHandlers can
        /// unsubscribe every one of them.
        /// </summary>
        private readonly List<TickerItemDoubleClickHandler> _doubleClickHandlers = new List<TickerItemDoubleClickHandler>();
        public event TickerItemDoubleClickHandler TickerItemDoubleClick
        {
            add
            {
                PrivateTickerItemDoubleClick += value;
                _doubleClickHandlers.Add(value);
            }
            remove
            {
                PrivateTickerItemDoubleClick -= value;
                _doubleClickHandlers.Remove(value);
            }
        }

        // Let derived classes invoke the event
        public void InvokeTickerItemDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Every TickerItem's MouseDoubleClick is routed here through
            // TickerItemMouseDoubleClick, so sender is the clicked TickerItem.
            PrivateTickerItemDoubleClick?.Invoke(sender, e);
        }
        
        /// <summary>
        /// ClearAll resets _itemCounter, so the re-added source items are numbered from 0 again,
        /// which the marquee ordering depends on; ResumeTicker then restarts the timer.
        /// </summary>
        protected virtual void InitializeData()
        {
            SuspendTicker();
            ClearAll();
            AddItems(DataSource);
            ResumeTicker();
        }

        /// <summary>
        /// Guards the two queues inside EnqueTickerItem and DequeueTickerItem.
        /// </summary>
        object _lockObj = new object();

        /// <summary>
        /// Each storyboard holds one DoubleAnimation on SPTickerContent's Canvas.Right; TimerTick
        /// alternates between them and _sb refers to the one in use.
        /// </summary>
        private readonly Storyboard _sb1 = new Storyboard();
        private readonly Storyboard _sb2 = new Storyboard();
        private readonly Timer _animTimer = new Timer();

        // This queue collects all free(to use) ticker items,
        // and serves those items as first priority later on
        protected readonly List<TickerItem> UnusedAnimatedItems = new List<TickerItem>();

        /// <summary>
        /// Items ready to be shown, front first; in marquee mode it is kept ordered by ItemIndex.
        /// </summary>
        protected readonly TickerQueue<TickerItem> ItemsQueue = new TickerQueue<TickerItem>();
        /// <summary>
        /// Marquee-only holding area for re-queued items that cannot yet follow ItemsQueue's tail;
        /// it is appended to ItemsQueue in one block once its head continues that tail.
        /// </summary>
        protected readonly TickerQueue<TickerItem> WaitingQueue = new TickerQueue<TickerItem>();

        public TickerControl() : this(TickerType.Pricing)
        {
        }

        public TickerControl(TickerType tickerType)
        {
            InitializeComponent();
            // Starting with _sb2 gives SuspendTicker and ResumeTicker a storyboard to act on
            // before the first tick picks one.
            _sb = _sb2;
            _sb1.Children.Add(CreateAnimation());
            _sb2.Children.Add(CreateAnimation());

            // The timer is not started here; ResumeTicker starts it, either from InitializeData
            // when a DataSource is set or on mouse leave.
            _animTimer.Tick += TimerTick;

            SPTickerContent.CacheMode = new BitmapCache
            {
                EnableClearType = true,
                SnapsToDevicePixels = true
            };

            TickerType = tickerType;

            // Assigning Pricing, the default, does not fire the change callback, so it is invoked
            // directly to set IsMarquee on every constructor path.
            DependencyPropertyChanged(this,
                new DependencyPropertyChangedEventArgs(TickerTypeProperty, TickerType, TickerType));

            // CurrentSpeed has to be set before any timer interval divides by it.
            RefreshAnimationSpeed();

            MouseEnter += OnMouseEnter;
            MouseLeave += OnMouseLeave;
        }

        /// <summary>
        /// Detaches the item handler from everything in UnusedAnimatedItems, ItemsQueue and
        /// WaitingQueue, then every external double-click subscriber, the timer tick and the source
        /// collection handler.
        /// </summary>
        public void ReleaseEventsHandlers()
        {
            if (UnusedAnimatedItems != null)
            {
                foreach (var animatedItem in UnusedAnimatedItems)
                    animatedItem.MouseDoubleClick -= TickerItemMouseDoubleClick;
            }

            if (ItemsQueue != null)
            {
                foreach (var queuedItem in ItemsQueue)
                    queuedItem.MouseDoubleClick -= TickerItemMouseDoubleClick;
            }

            if (WaitingQueue != null)
            {
                foreach (var waitingItem in WaitingQueue)
                    waitingItem.MouseDoubleClick -= TickerItemMouseDoubleClick;
            }
            if(_doubleClickHandlers != null)
            {
                foreach(var handler in _doubleClickHandlers)
                {
                    PrivateTickerItemDoubleClick -= handler;
                }
            }

            if (_animTimer != null)
            {
                _animTimer.Tick -= TimerTick;
            }

            var sourceCollection = DataSource as INotifyCollectionChanged;
            if (sourceCollection != null)
            {
                sourceCollection.CollectionChanged -= OnSourceObservableCollectionChanged;
            }
        }

        /// <summary>
        /// Each animation drives Canvas.Right to 0; From and Duration are filled in per item by
        /// TimerTick or ResumeTicker.
        /// </summary>
        private DoubleAnimation CreateAnimation()
        {
            var da = new DoubleAnimation {To = 0};
            Storyboard.SetTargetProperty(da, new PropertyPath("(Canvas.Right)"));
            Storyboard.SetTarget(da, SPTickerContent);
            return da;
        }

        /// <summary>
        /// The caller's suspended state is restored afterwards, and _itemCounter returns to 0 so
        /// new items are numbered from 0.
        /// </summary>
        protected virtual void ClearAll()
        {
            var isSuspended = IsSuspended;
            IsSuspended = true;

            ItemsQueue.Clear();
            WaitingQueue.Clear();
            SPTickerContent.Children.Clear();
            UnusedAnimatedItems.Clear();
            _itemCounter = 0;

            IsSuspended = isSuspended;
        }

        protected void SuspendTicker()
        {
            IsSuspended = true;
            _animTimer.Stop();
            _sb.Pause();
        }

        /// <summary>
        /// Restarts the current storyboard from wherever the strip stands: Right = -120 at speed
        /// 0.06 gives a 2000 ms animation back to 0 and a timer set to fire as it ends.
        /// </summary>
        protected void ResumeTicker()
        {
            IsSuspended = false;
            _animTimer.Stop();
            _sb.Pause();

            var right = Canvas.GetRight(SPTickerContent);
            if (!double.IsNaN(right))
            {
                var da = _sb.Children[0] as DoubleAnimation;
                if (da == null) return;
                da.From = right;
                _animTimer.Interval = TimeSpan.FromMilliseconds(Math.Abs(right)/CurrentSpeed);
                da.Duration = new Duration(_animTimer.Interval);
                _sb.Stop();
                _sb.Begin();
                _animTimer.Start();
            }
            else
            {
                // Right is NaN before any item has been positioned, so a 1 ms timer just triggers
                // the first tick.
                _animTimer.Interval = TimeSpan.FromMilliseconds(1);
                _animTimer.Start();
            }
        }

        /// <summary>
        /// Work is posted to the control's Dispatcher instead of running inline; Add queues only
        /// the new models, Replace and Reset rebuild everything, and Remove and Move leave
        /// displayed and queued items untouched.
        /// </summary>
        private void OnSourceObservableCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    Dispatcher.BeginInvoke(new Action(() => AddItems(e.NewItems)));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Reset:
                    Dispatcher.BeginInvoke(new Action(InitializeData));
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Advances the ticker by one item each time the strip has reached rest, then sets the
        /// timer to fire when the new animation should end.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            // No item exists since the last ClearAll, so there is nothing to show; the timer keeps
            // its current interval.
            if (_itemCounter == 0)
                return;

            var currentValue = Canvas.GetRight(SPTickerContent);

            // Right at 0 means the previous animation finished; NaN means none has run yet.
            if (!IsSuspended && (currentValue == 0 || double.IsNaN(currentValue)))
            {
                // A non-marquee ticker stops adding items once its queue is empty; a marquee
                // always continues, with placeholders when needed.
                if (!IsQueueEmpty || IsMarquee)
                {
                    try
                    {
                        // You should alternate
                        _sb = _sb1;
                        // Even ItemCount picks _sb2 and odd picks _sb1; for example three items on
                        // screen and none parked selects _sb1.
                        if (ItemCount % 2 == 0)
                            _sb = _sb2;

                        var next = DequeueTickerItem();

                        SPTickerContent.Children.Add(next);
                        // Forces layout so the new item's ActualWidth and ActualHeight are known
                        // before they are used below.
                        next.UpdateLayout();
                        // MinHeight is only ever raised here, so the control stays as tall as the
                        // tallest item shown so far.
                        if (MinHeight < next.ActualHeight)
                            MinHeight = next.ActualHeight;

                        var da = _sb.Children[0] as DoubleAnimation;
                        if (da != null)
                        {
                            // The strip is pushed back by the new item's width and slides to 0
                            // over width / speed ms; a 150-wide item at 0.075 takes 2000 ms, and
                            // the timer gets the same interval so the next tick lands as it stops.
                            da.From = -1d*next.ActualWidth;
                            _sb.Pause();
                            _sb.Stop();
                            _animTimer.Stop();
                            _animTimer.Interval = TimeSpan.FromMilliseconds(next.ActualWidth/CurrentSpeed);
                            da.Duration = new Duration(_animTimer.Interval);
                            _sb.Begin();
                            _animTimer.Start();
                        }

                        ClearInvisibleItems();
                    }
                    catch (Exception ex)
                    {
                        // Exceptions go to the shared handler instead of escaping the timer
                        // callback.
                        InfrastructureFacade.Instance.HandleException(ex);
                    }
                }
            }
            else
            {
                // Still moving or suspended: wait the remaining |Right| / speed ms, or poll every
                // 10 ms while at rest.
                _animTimer.Stop();
                _animTimer.Interval = TimeSpan.FromMilliseconds(currentValue == 0 || double.IsNaN(currentValue) ? 10 : Math.Abs(currentValue)/CurrentSpeed);
                _animTimer.Start();
            }
        }

        /// <summary>
        /// Walks back from the newest child subtracting widths from ActualWidth + 100 until that
        /// budget is used, then removes every older child from the front. With width 500 (budget
        /// 600) and four 200-wide children, children 3, 2 and 1 use the budget, idx ends at 0, and
        /// only child 0 is removed.
        /// </summary>
        protected virtual void ClearInvisibleItems()
        {
            var width = ActualWidth + 100;
            var idx = SPTickerContent.Children.Count - 1;
            for (;
                idx >= 0 && width > 0;
                width -= ((TickerItem) SPTickerContent.Children[idx]).ActualWidth,
                idx--)
                ;

            for(
                ; idx >= 0
                ; SPTickerContent.Children.RemoveAt(0),idx--
            )
            {
                // In marquee mode removed items go back into the queues so the content loops;
                // otherwise they are parked.
                if (IsMarquee)
                    EnqueTickerItem((TickerItem)SPTickerContent.Children[0]);
                else
                    UnusedAnimatedItems.Add((TickerItem) SPTickerContent.Children[0]);
            }
        }

        /// <summary>
        /// Maps TickerSpeed onto a band 0.045 wide inside 0.05..0.5 and uses the band's lower edge.
        /// TickerSpeed 100 gives centre 0.4775, band 0.455..0.5 and speed 0.455; the default 0.5
        /// gives centre about 0.0745 and speed about 0.052.
        /// </summary>
        protected void RefreshAnimationSpeed()
        {
            double speedPercentage = TickerSpeed/100;
            if (speedPercentage < 0)
                speedPercentage = 0;
            if (speedPercentage > 1)
                speedPercentage = 1;
            var speedInRange = SpeedRangeMin + AnimationDurationRange/2 + (SpeedRangeMax - SpeedRangeMin - AnimationDurationRange)*speedPercentage;
            var maxSpeed = speedInRange + AnimationDurationRange/2;
            var minSpeed = speedInRange - AnimationDurationRange/2;
            if (minSpeed < 0)
                minSpeed = 0;
            CurrentSpeed = minSpeed;

            // Calculate the speed if the queue is about to exceed 30 seconds before clearing the displayed items
            if (IsQueueEmpty || IsMarquee || ((QueueLength*200)/CurrentSpeed) <= 30000) return;

            // Assumes about 200 units per item for the 30 s check and 250 for the new speed. For
            // 20 queued items at 0.052, 4000 / 0.052 is about 76900 ms, so the speed becomes 5000
            // / 30000, about 0.167, and is then clipped to the band's top of about 0.097.
            CurrentSpeed = QueueLength*250/30000.0;

            // Clip to maximum and minimum speeds
            if (CurrentSpeed > maxSpeed)
                CurrentSpeed = maxSpeed;
            if (CurrentSpeed < minSpeed)
                CurrentSpeed = minSpeed;
        }

        /// <summary>
        /// The foreach casts each element to BaseModel, so other element types throw
        /// InvalidCastException; a null sequence only refreshes the speed, which is recomputed
        /// because the queue length changed.
        /// </summary>
        public void AddItems(IEnumerable items)
        {
            if (items != null)
            {
                foreach (BaseModel item in items)
                {
                    AddTickerItem(item);
                }
            }
            RefreshAnimationSpeed();
        }

        protected virtual void AddTickerItem(BaseModel item)
        {
            EnqueTickerItem(GetTickerItem(item));
        }

        /// <summary>
        /// Numbers items consecutively from _itemCounter; the marquee ordering treats _itemCounter
        /// - 1 as the last index, after which 0 follows.
        /// </summary>
        protected virtual TickerItem GetTickerItem(BaseModel item)
        {
            var tickerItem = new TickerItem(_itemCounter++)
            {
                ContentTemplate = TickerTemplate,
                Content = item
            };
            tickerItem.MouseDoubleClick += TickerItemMouseDoubleClick;
            return tickerItem;						
        }

        private void TickerItemMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            InvokeTickerItemDoubleClick(sender, e);
        }

        /// <summary>
        /// Index -1 marks placeholders, which are never queued and so drop out once they scroll
        /// off.
        /// </summary>
        protected void EnqueTickerItem(TickerItem tickerItem)
        {
            if (tickerItem.ItemIndex == -1)
                return;

            lock (_lockObj)
            {
                // Joining both before and after placement lets WaitingQueue merge as soon as the
                // new item bridges the gap.
                ConditionalJoinQueues();

                TickerItem lastDisplayedItem = null;
                if (SPTickerContent.Children.Count > 0)
                    lastDisplayedItem = (TickerItem) SPTickerContent.Children[SPTickerContent.Children.Count - 1];

                // True when the item directly follows the last displayed one, or wraps from the
                // last created index to 0.
                var isAppendToDisplayed = lastDisplayedItem != null
                                          && (lastDisplayedItem.ItemIndex == tickerItem.ItemIndex - 1
                                              || (lastDisplayedItem.ItemIndex == _itemCounter - 1 && tickerItem.ItemIndex == 0));

                var isAppendToQueued = ItemsQueue.Count > 0 && (tickerItem.ItemIndex - 1 == ItemsQueue[ItemsQueue.Count - 1].ItemIndex);
                
                if (!IsMarquee)
                {
                    ItemsQueue.Enqueue(tickerItem);
                    return;
                }
                else
                {
                    var isPlaced = false;
                    // Marquee placement tries, in order: after ItemsQueue's tail, at its front if
                    // it follows what is on screen, next to a neighbour inside ItemsQueue, inside
                    // WaitingQueue, then as WaitingQueue's first entry. With items 0-4, where 0, 1
                    // and 2 are shown and [3, 4] is queued, re-queuing 0 hits the wrap case after
                    // 4, giving [3, 4, 0].
                    if (isAppendToQueued || (tickerItem.ItemIndex == 0 && ItemsQueue.IsEmpty))
                    {
                        ItemsQueue.Enqueue(tickerItem);
                        isPlaced = true;
                    }
                    else if (isAppendToDisplayed)
                    {
                        ItemsQueue.Insert(0, tickerItem);
                        isPlaced = true;
                    }
                    if (!isPlaced)
                    {
                        // Reserve spot in queue in accordance to its original index
                        isPlaced = PlaceItem(tickerItem, ItemsQueue, true);
                    }

                    if (!isPlaced)
                    {
                        // If we didn't find a place inside the queued items then will try to insert the item in the waiting items (put them in the next waves)
                        isPlaced = PlaceItem(tickerItem, WaitingQueue);
                    }

                    if (!isPlaced && WaitingQueue.IsEmpty)
                    {
                        // If the waiting queue is empty then enqueue to it
                        WaitingQueue.Enqueue(tickerItem);
                        isPlaced = true;
                    }

                    // An item placed nowhere is left out of every queue and so stops looping; only
                    // tracing mode logs it.
                    if (!isPlaced && Constants.TracingMode)
                    {
                        InfrastructureFacade.Instance.Logger.Log("TickerItem: " + tickerItem.ItemIndex + " was not enqueued" + "\n" + "Ticker Item Content: " + tickerItem.Content, Category.Warn, Priority.High, "TickerControl.log");
                    }
                }
                ConditionalJoinQueues();
            }
        }

        // Conditionally join the waiting list and the queue list
        private void ConditionalJoinQueues()
        {
            if (WaitingQueue.IsEmpty) return;

            // With ItemsQueue [5, 6] and WaitingQueue [7, 8], the head 7 continues 6, so the
            // result is [5, 6, 7, 8] and WaitingQueue is empty.
            if ((WaitingQueue.Peek().ItemIndex == 0 && ItemsQueue.IsEmpty)
                || (!ItemsQueue.IsEmpty &&
                    ItemsQueue[ItemsQueue.Count - 1].ItemIndex == WaitingQueue.Peek().ItemIndex - 1))
            {
                while (!WaitingQueue.IsEmpty)
                    ItemsQueue.Enqueue(WaitingQueue.Dequeue());
            }
        }

        /// <summary>
        /// Inserts after an entry whose index is one lower (or, in the main queue, after the last
        /// created index when the item is 0) or before one that is one higher, else returns false.
        /// Gaps over 2 jump ahead assuming consecutive indices: item 10 against entry 3 at position
        /// 0 moves i to 6, where index 9 would sit.
        /// </summary>
        private bool PlaceItem(TickerItem tickerItem, TickerQueue<TickerItem> queue, bool isMainQueue = false)
        {
            for (var i = 0; i >= 0 && i < queue.Count; i++)
            {
                var itemWave = tickerItem.ItemIndex - queue[i].ItemIndex;
                if (itemWave == 1 || (isMainQueue && tickerItem.ItemIndex == 0 && queue[i].ItemIndex == _itemCounter - 1))
                {
                    if (i - 1 >= queue.Count)
                    {
                        queue.Enqueue(tickerItem);
                    }
                    else
                    {
                        queue.Insert(i + 1, tickerItem);
                    }
                    return true;
                }
                if (itemWave == -1)
                {
                    queue.Insert(i, tickerItem);
                    return true;
                }
                if (itemWave > 2)
                    // If we waited for too long then put it "as ordered" in the waiting list 
                {
                    // Due to for loop internal update (+1) then need to -1 
                    // That way we won't check the next item, as we did store the location of this item waveIndex-1 from the previous item 
                    i = i + itemWave - 2;
                }
            }
            return false;
        }

        /// <summary>
        /// An empty queue yields null; non-marquee mode returns that as is, while marquee mode
        /// substitutes a placeholder.
        /// </summary>
        protected TickerItem DequeueTickerItem()
        {
            TickerItem tickerItem = null;
            lock (_lockObj)
            {
                ConditionalJoinQueues();
                tickerItem = ItemsQueue.Dequeue();
            }

            // Check for empty items. This is in case when there is a hole between 2+ consecutive items in the queue
            // thus cannot show items in a proper order, so will show empty items between real items 
            if (!IsMarquee)
            {
                // Age is counted from TickerItem construction; stale items are skipped only while
                // more remain, so the last queued item is returned even when stale.
                if ((tickerItem != null) && (QueueLength > 0)
                    && (MaxQueueDelayTimeInSecs > 0) && !tickerItem.CheckIfValid(MaxQueueDelayTimeInSecs))
                {
                    return DequeueTickerItem();    
                }
                return tickerItem;
            }

            if (tickerItem == null)
            {
                tickerItem = CreateEmptyTickerItem();
            }
            return tickerItem;
        }

        private TickerItem CreateEmptyTickerItem()
        {
            // The placeholder has index -1 and the EmptyTickerItem template, or no template when
            // that key is not found.
            return new TickerItem(-1) {ContentTemplate = TryFindResource("EmptyTickerItem") as DataTemplate};
        }

        /// <summary>
        /// Hovering pauses the strip in place; leaving resumes it from the same offset.
        /// </summary>
        protected void OnMouseEnter(object sender, MouseEventArgs mouseEventArgs)
        {
            SuspendTicker();
        }

        protected void OnMouseLeave(object sender, MouseEventArgs mouseEventArgs)
        {
            ResumeTicker();
        }

        /// <summary>
        /// Single-model form of AddItems; the speed is refreshed because the queue length changed.
        /// </summary>
        public void AddItem(BaseModel item)
        {
            AddTickerItem(item);
            RefreshAnimationSpeed();
        }
    }
}
