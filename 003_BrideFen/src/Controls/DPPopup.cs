/*
 * Shows Content under a Header inside an ExtendedHeaderControl wrapped in a Border. The popup
 * closes on Escape or when that control raises RequestClose. The border is built once, by
 * whichever of Loaded and OnOpened runs first. After that, each Content change replaces the
 * border's child with a newly built control. Opening moves focus into the child so that key
 * presses reach OnKeyDown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace BrideFen.Controls
{
    public class DPPopup : NonTopmostPopup
    {
        public static DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(string), typeof(DPPopup));

        public static DependencyProperty ShowLogoProperty = DependencyProperty.Register(
            "ShowLogo", typeof(bool), typeof(DPPopup));

        public static readonly DependencyProperty HeaderedContentControlStyleProperty
            = DependencyProperty.Register("HeaderedContentControlStyle", typeof(Style), typeof(DPPopup));

        /// <summary>
        /// Only Content has a change callback, so new Header or style values reach the display only
        /// at the next Content change.
        /// </summary>
        public static DependencyProperty ContentProperty = DependencyProperty.Register(
            "Content", typeof(object), typeof(DPPopup), new PropertyMetadata(OnContentChanged));

        private static void OnContentChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((DPPopup)sender).SetBorderChild();
        }

        /// <summary>
        /// Stays null until the first build, and also serves as the guard that stops
        /// AddChildElement from building twice.
        /// </summary>
        private Border border;

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public bool ShowLogo
        {
            get { return (bool)GetValue(ShowLogoProperty); }
            set { SetValue(ShowLogoProperty, value); }
        }

        public Style HeaderedContentControlStyle
        {
            get { return (Style)GetValue(HeaderedContentControlStyleProperty); }
            set { SetValue(HeaderedContentControlStyleProperty, value); }
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// The child tree is built on Loaded or on opening, whichever comes first, so properties set before then are read at that point.
        /// </summary>
        public DPPopup()
        {
            DefaultStyleKey = typeof(DPPopup);

            Loaded += (a, b) =>
            {
                AddChildElement();
            };
        }

        private void AddChildElement()
        {
            if (border != null)
                return;

            border = new Border
            {
                Child = CreateExtendedHeaderControl()
            };

            Child = border;
        }

        private void SetBorderChild()
        {
            if (border != null)
                border.Child = CreateExtendedHeaderControl();
        }

        private ExtendedHeaderControl CreateExtendedHeaderControl()
        {
            var eh = new ExtendedHeaderControl
                         {
                             Content = Content,
                             Header = Header,
                             Style = HeaderedContentControlStyle,
                         };

            // Each rebuilt control gets its own handler, so RequestClose closes the popup
            // whichever instance is showing.
            eh.RequestClose += (a, b) => IsOpen = false;

            return eh;
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

            // The child tree is built here if the popup opens before Loaded.
            AddChildElement();

            // Moves focus to the next focusable element inside the content, so Escape presses are
            // delivered to this popup.
            Child.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Escape closes the popup and is marked handled; every other key goes to the base
            // handler.
            if (e.Key == Key.Escape)
            {
                IsOpen = false;
                e.Handled = true;
                return;
            }

            base.OnKeyDown(e);
        }
    }
}
