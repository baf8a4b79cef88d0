/*
 * Shows a bubble next to a target element, made of a grid holding a Border and a Path styled by
 * PathStyle. The border holds either the plain Content or a CommandInfo built from Header,
 * Description and Content. The tree is rebuilt on each Loaded. Later Header or Content changes
 * either collapse the popup when there is nothing to show or put a fresh CommandInfo into the
 * existing border. Placement is custom: the popup sits just below the target, aligned to its left
 * or right edge. OnOpened then aligns the path to whichever side the content ended up on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BrideFen.Controls
{
    public class BubblePopup : NonTopmostPopup
    {
        /// <summary>
        /// Header and Content share OnPropertyChanged. Description has no callback, so a new
        /// description appears only at the next Header or Content change or at Loaded.
        /// </summary>
        public static DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(string), typeof(BubblePopup), new PropertyMetadata(OnPropertyChanged));

        public static DependencyProperty DescriptionProperty = DependencyProperty.Register(
            "Description", typeof(string), typeof(BubblePopup));

        public static DependencyProperty ContentProperty = DependencyProperty.Register(
            "Content", typeof(object), typeof(BubblePopup), new PropertyMetadata(OnPropertyChanged));

        public static readonly DependencyProperty BorderStyleProperty
            = DependencyProperty.Register("BorderStyle", typeof(Style), typeof(BubblePopup));

        public static readonly DependencyProperty PathStyleProperty
            = DependencyProperty.Register("PathStyle", typeof(Style), typeof(BubblePopup));


        /// <summary>
        /// Both stay null until the first Loaded, and SetBorderChild skips its border update while
        /// border is null.
        /// </summary>
        private Border border;
        private Path path;

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public Style BorderStyle
        {
            get{ return (Style)GetValue(BorderStyleProperty); }
            set{ SetValue(BorderStyleProperty, value); }
        }

        public Style PathStyle
        {
            get { return (Style)GetValue(PathStyleProperty); }
            set { SetValue(PathStyleProperty, value); }
        }

        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((BubblePopup)sender).SetBorderChild();
        }

        public BubblePopup()
        {
            DefaultStyleKey = typeof(BubblePopup);

            Placement = PlacementMode.Custom;
            // WPF tries the returned placements in order and uses the first one that fits on
            // screen.
            CustomPopupPlacementCallback = placePopup;

            Loaded += (a, b) =>
            {
                AddChildElement();
            };

            // Marks mouse presses inside the bubble as handled, so the routed event goes no
            // further up the tree.
            MouseDown += (sender, e) =>
            {
                e.Handled = true;
            };
        }

        private void AddChildElement()
        {
            var parentGrid = new Grid();

            // With no Header the border shows just the Content; otherwise it shows a CommandInfo
            // that combines header, description and content.
            border = Header == null ? CreateBorder() : CreateBorder(CreateCommandInfo());
            parentGrid.Children.Add(border);

            path = CreatePath();
            parentGrid.Children.Add(path);

            Child = parentGrid;
        }

        private void SetBorderChild()
        {
            // Collapses the popup when all three are empty, for example after Content is set to
            // null with no header or description; a value in any of them makes it visible again.
            if (string.IsNullOrEmpty(Header) && string.IsNullOrEmpty(Description) && Content == null)
            {
                Visibility = Visibility.Collapsed;
                return;
            }

            Visibility = Visibility.Visible;

            // Once a change arrives, the border switches to a CommandInfo, even if it started out
            // with plain content.
            if (border != null)
                border.Child = CreateCommandInfo();
        }

        private Border CreateBorder()
        {
            var cc = new ContentControl
            {
                Content = Content
            };

            return CreateBorder(cc);
        }

        private Border CreateBorder(UIElement borderContent)
        {
            var bl = new Border
                         {
                             Style = BorderStyle,
                             MinHeight = 10,
                             MinWidth = 10,
                             Child = borderContent
                         };

            return bl;
        }

        private CommandInfo CreateCommandInfo()
        {
            return new CommandInfo
                       {
                           Header = Header,
                           Description = Description,
                           Content = Content
                       };
        }

        private Path CreatePath()
        {
            return new Path
            {
                Style = PathStyle
            };
        }

        private static CustomPopupPlacement[] placePopup(Size popupSize, Size targetSize, Point offset)
        {
            // For a target at least 16 wide, the popup lines up with the target's left or right
            // edge and is raised 2 to overlap its bottom. A 100-wide popup under a 40 x 20 target
            // tries (0, 18) first, then (-60, 18).
            if (targetSize.Width >= 16)
                return new[]
						{
							new CustomPopupPlacement(new Point(0, targetSize.Height - 2), PopupPrimaryAxis.Horizontal), 
							new CustomPopupPlacement(new Point(targetSize.Width - popupSize.Width, targetSize.Height - 2), PopupPrimaryAxis.Horizontal)
						};

            // For a narrower target, the popup is pushed 8 further out on either side. A 100-wide
            // popup under a 10 x 20 target tries (-8, 20) first, then (-82, 20).
            return new[]
					{
						new CustomPopupPlacement(new Point(-8, targetSize.Height), PopupPrimaryAxis.Horizontal), 
						new CustomPopupPlacement(new Point(targetSize.Width - popupSize.Width + 8, targetSize.Height), PopupPrimaryAxis.Horizontal)
					};
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

            var parent = VisualTreeHelper.GetParent(this) as UIElement;
            // The content's origin, measured relative to the popup's visual parent, decides which
            // side the path goes on.
            SetPathHorizontalAlignment(Child.TranslatePoint(new Point(0, 0), parent));
        }

        private void SetPathHorizontalAlignment(Point relativeLocation)
        {
            // An X below -5, such as -60, puts the path on the right; an X of 0 keeps it on the
            // left.
            path.HorizontalAlignment = relativeLocation.X < -5 ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }
}
