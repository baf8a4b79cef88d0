/*
 * Tracks, per thread, which UI elements show which animated images, and drives their repainting
 * from System.Drawing.ImageAnimator. An element registers through AnimateImage or
 * AnimateImageBackground, and AnimateHelper records it both in a foreground or background
 * element-to-image map and in the image's AnimationInfo. AnimateHelper then starts ImageAnimator
 * with a handler that posts each frame tick back to the registering thread's
 * SynchronizationContext. Each posted tick reaches OnFrameChanged, which advances the cached
 * frame, invalidates the mapped elements and raises ImageFrameChanged; handlers of that event may
 * move the frame or suspend the image. A suspended image keeps its record, while an unsuspended
 * image that no element maps is detached by StopAnimation and its record is dropped. All shared
 * state is ThreadStatic, so each thread sees only its own registrations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win
{
    /// <summary>
    /// A central hub through which information regarding the manipulation of animated images occurs.
    /// </summary>
    public static class AnimatedImageManager
    {
        /// <summary>
        /// Maps each element to the foreground image it last registered, so one element holds at
        /// most one foreground image at a time; it is created lazily in AnimateHelper and is null
        /// on a thread until then.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<UIElement, Image> elementToImageMap;

        /// <summary>
        /// Counterpart of elementToImageMap for background images, kept separate so one element can
        /// animate a foreground and a background image at once.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<UIElement, Image> elementToImageBackgroundMap;

        /// <summary>
        /// One record per managed image; its key set is what GetImages reports and what Enabled and
        /// SuspendAnimation iterate. Read it through AnimationInfoDictionary wherever it may still
        /// be null.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<Image, AnimationInfo> animationInfoDictionary;

        /// <summary>
        /// Stored inverted so that the default false means enabled on every thread without any
        /// setup.
        /// </summary>
        [ThreadStatic]
        private static bool disabled;

        /// <summary>
        /// Cached so that ImageAnimator.Animate and ImageAnimator.StopAnimate receive the same
        /// delegate instance; a fresh delegate would not match the one registered and would not be
        /// removed.
        /// </summary>
        [ThreadStatic]
        private static EventHandler frameChangedHandler;

        [ThreadStatic]
        private static WeakReferenceMulticastDelegate<EventArgs> animationResumedDelegate;

        [ThreadStatic]
        private static EventHandler<ImageFrameChangedEventArgs> imageFrameChangedDelegate;

        /// <summary>
        /// ThreadStatic fields start out null on each thread, so the dictionary is created on first
        /// access here.
        /// </summary>
        private static Dictionary<Image, AnimationInfo> AnimationInfoDictionary
        {
            get
            {
                if (animationInfoDictionary == null)
                {
                    animationInfoDictionary = new Dictionary<Image, AnimationInfo>();
                }

                return animationInfoDictionary;
            }
        }

        /// <summary>
        /// Gets or sets whether images are animated. Disabling stops the animation of all images managed by this class.
        /// </summary>
        public static bool Enabled
        {
            get { return !AnimatedImageManager.disabled; }
            // Disabling stops every managed image and clears both element maps; enabling restarts
            // nothing itself and only raises AnimationResumed.
            set
            {
                AnimatedImageManager.disabled = !value;

                if (AnimatedImageManager.disabled)
                {
                    // GetImagesInternal returns a copied list, so StopAnimation can remove records
                    // from the dictionary while this loop runs.
                    IList<Image> images = GetImagesInternal();

                    if (images != null)
                    {
                        foreach (Image image in images)
                        {
                            // StopAnimation keeps the records of suspended images, so those images
                            // are still listed after disabling.
                            AnimatedImageManager.StopAnimation(image);

                            if (elementToImageMap != null)
                                elementToImageMap.Clear();

                            if (elementToImageBackgroundMap != null)
                                elementToImageBackgroundMap.Clear();
                        }
                    }
                }
                else
                {
                    NotifyAnimationResumed();
                }
            }
        }

        /// <summary>
        /// Registration runs in this order: return if disabled, release any different image the
        /// element held before, skip null, suspended or non-animatable images, skip elements
        /// without a control or whose control is sited in design mode, and only then map and start.
        /// </summary>
        private static void AnimateHelper(Image image, UIElement owningElement, bool isBackgroundImage)
        {
            if (AnimatedImageManager.disabled)
                return;

            // Runs before the CanAnimate check so that an element switching to a null or static
            // image still releases the animated image it showed before.
            UnhookHelper(image, owningElement, isBackgroundImage);

            if (!CanAnimate(image))
                return;

            Control owner = owningElement.Control;

            if (owner == null || (owner.Site != null && owner.Site.DesignMode))
                return;

            Dictionary<UIElement, Image> d;
            AnimationInfo info = AnimatedImageManager.GetAnimationInfo(image, true);

            if (isBackgroundImage)
            {
                if (elementToImageBackgroundMap == null)
                    elementToImageBackgroundMap = new Dictionary<UIElement, Image>();
            
                d = elementToImageBackgroundMap;
            }
            else
            {
                if (elementToImageMap == null)
                    elementToImageMap = new Dictionary<UIElement, Image>();

                d = elementToImageMap;
            }

            // True only after VerifyInitialized has found ImageAnimator's internal entry for this
            // image and that entry is still alive.
            bool isAnimating = info.IsTargetAlive;

            if (d.ContainsKey(owningElement) && isAnimating)
            {
                // This case is fine, just update the frame.
                ImageAnimator.UpdateFrames(image);
            }
            else
            {
                d[owningElement] = image;

                // Computed before MapElement, because afterwards HasMappedElements would always be
                // true. For the first element of an image nothing is mapped yet, so start is true;
                // for a second element while the entry is alive, start is false and the running
                // animation is shared.
                bool start = !info.HasMappedElements() || !isAnimating;

                info.MapElement(owningElement, isBackgroundImage);

                if (start)
                {
                    // VerifyInitialized must come after Animate, because only then does
                    // ImageAnimator hold the entry from which FrameCount and ActiveFrame are read.
                    ImageAnimator.Animate(image, FrameChangedHandler);
                    info.VerifyInitialized(image);
                }
            }
        }

        /// <summary>
        /// Registers an element's intention to potentially animate an image.
        /// </summary>
        /// <param name="image">The image to animate.</param>
        /// <param name="owningElement">The element that owns this image.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void AnimateImage(Image image, UIElement owningElement)
        {
            AnimateHelper(image, owningElement, false);
        }

        /// <summary>
        /// Registers an element's intention to potentially animate a background image of an element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void AnimateImageBackground(Image image, UIElement owningElement)
        {
            AnimateHelper(image, owningElement, true);
        }

        /// <summary>
        /// Suspended images count as not animatable, so AnimateHelper will not start them and
        /// SuspendAnimation returns early for an image that is already suspended.
        /// </summary>
        private static bool CanAnimate(Image image)
        {
            if (image == null)
                return false;

            if (AnimatedImageManager.IsImageAnimationSuspended(image))
                return false;

            return ImageAnimator.CanAnimate(image);
        }

        /// <summary>
        /// The synchronizer captures SynchronizationContext.Current when this getter first runs on
        /// a thread; that context is where all later ticks for the thread are posted.
        /// </summary>
        private static EventHandler FrameChangedHandler
        {
            get
            {
                if (frameChangedHandler == null)
                    frameChangedHandler = new AnimatedImageThreadSynchronizer().OnFrameChanged;

                return frameChangedHandler;
            }
        }

        /// <summary>
        /// Returns null only when no record exists and createIfNecessary is false. The Add below
        /// can use the field directly because the property access just before it has created the
        /// dictionary.
        /// </summary>
        private static AnimationInfo GetAnimationInfo(Image image, bool createIfNecessary)
        {
            AnimationInfo info;

            if (!AnimatedImageManager.AnimationInfoDictionary.TryGetValue(image, out info))
            {
                if (!createIfNecessary)
                    return null;

                info = new AnimationInfo();
                animationInfoDictionary.Add(image, info);
            }

            return info;
        }

        /// <summary>
        /// Gets all of the images handled by the manager.
        /// </summary>
        /// <returns>A list of all images.</returns>
        public static IList<Image> GetImages()
        {
            IList<Image> images = GetImagesInternal();

            if (images == null)
                return new List<Image>();

            return images;
        }

        /// <summary>
        /// Returns null rather than an empty list when nothing was ever registered on this thread,
        /// which lets internal callers skip work; ToList takes a snapshot of the keys.
        /// </summary>
        private static IList<Image> GetImagesInternal()
        {
            return animationInfoDictionary == null ? null : animationInfoDictionary.Keys.ToList();
        }

        /// <summary>
        /// Gets all images managed by this class that are suspended.
        /// </summary>
        /// <returns>A list of suspended images.</returns>
        public static IList<Image> GetSuspendedImages()
        {
            if (animationInfoDictionary == null)
            {
                return new List<Image>();
            }

            // Keeps only the records flagged IsSuspended and returns their images as a new list.
            return animationInfoDictionary.Where(delegate(KeyValuePair<Image, AnimationInfo> x)
            {
                return x.Value.IsSuspended;
            }).Select(delegate(KeyValuePair<Image, AnimationInfo> x)
            {
                return x.Key;
            }).ToList();
        }

        /// <summary>
        /// Gets whether an element or any of it's children are mapped as an element owner to an animating image.
        /// </summary>
        /// <param name="element">The element to verify.</param>
        /// <returns>True of the element or one of it's children are mapped as animating.</returns>
        internal static bool HasAnimatingDecendantElement(UIElement element)
        {
            // While disabled it reports false whatever the maps hold. Otherwise it tests the
            // element itself, then scans every mapped element in both maps for a descendant, so
            // the cost grows with the number of mapped elements.
            if (disabled)
                return false;

            if (IsElementMapped(element))
                return true;

            Dictionary<UIElement, Image>[] dics = new Dictionary<UIElement, Image>[]
            {
                elementToImageMap,
                elementToImageBackgroundMap
            };

            foreach (Dictionary<UIElement, Image> dic in dics)
            {
                if (dic != null)
                {
                    foreach (UIElement e in dic.Keys)
                    {
                        if (e.IsDescendantOf(element))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets whether the element has been mapped as an element owner to an animating image.
        /// </summary>
        /// <param name="element">The element to verify.</param>
        /// <returns>True if the element is mapped as animating.</returns>
        internal static bool IsElementMapped(UIElement element)
        {
            // Only key presence is checked; the image an element maps is not compared.
            if (elementToImageMap != null &&
                elementToImageMap.ContainsKey(element))
            {
                return true;
            }

            if (elementToImageBackgroundMap != null && 
                elementToImageBackgroundMap.ContainsKey(element))
            {
                return true;
            }

            return false;
        }

        private static bool IsImageMapped(Image image)
        {
            AnimationInfo info;

            // Returns false for an image without a record instead of creating one.
            if (!AnimationInfoDictionary.TryGetValue(image, out info))
                return false;

            return info.HasMappedElements();
        }

        /// <summary>
        /// Verifies that an animated image is suspended.
        /// </summary>
        /// <param name="image">The image to verify for suspension.</param>
        public static bool IsImageAnimationSuspended(Image image)
        {
            // A null dictionary means nothing was registered on this thread, so nothing can be
            // suspended.
            if (animationInfoDictionary == null)
                return false;

            AnimationInfo info;

            // Only an explicit suspension counts here; images whose mapped elements are all
            // disabled can still be animated by other elements.
            return animationInfoDictionary.TryGetValue(image, out info) && info.IsSuspended;
        }

        private static void NotifyAnimationResumed()
        {
            OnAnimationResumed(EventArgs.Empty);
        }

        /// <summary>
        /// Runs on the registering thread after the synchronizer posts the tick. The order matters:
        /// stop orphaned images, ignore ticks for suspended images or images whose elements are all
        /// disabled, re-check the animator entry, then advance, invalidate and raise the event.
        /// </summary>
        private static void OnFrameChanged(object sender, EventArgs e)
        {
            Image image = (Image)sender;
            // Passes false so that a tick for an untracked image does not recreate a record.
            AnimationInfo info = GetAnimationInfo(image, false);

            if (info == null || (!info.HasMappedElements() && !info.IsSuspended))
            {
                // if we got here, we've somehow missed the RemoveHandler event, don't leak
                StopAnimation(image);
                return;
            }

            // Returning here leaves the cached ActiveFrame unchanged while ImageAnimator keeps
            // running, so a suspended image stays on the frame it had.
            if (info.IsSuspendedResolved)
                return;

            // Returns at once while the stored entry is alive; otherwise the animator's list is
            // searched again and, if the image is no longer there, animation stops.
            if (!info.VerifyInitialized(image))
            {
                StopAnimation(image);
                return;
            }

            info.BumpFrameAndInvalidateElements();
            OnImageFrameChanged(image);
        }

        /// <summary>
        /// Resumes all of the animated images currently suspended.
        /// </summary>
        public static void ResumeAnimation()
        {
            // GetSuspendedImages returns a new list, so records removed by ResumeAnimationHelper
            // do not disturb the loop. Per-image notification is turned off and one notification
            // is raised at the end.
            foreach (Image image in GetSuspendedImages()) 
                ResumeAnimationHelper(image, false);

            NotifyAnimationResumed();
        }

        /// <summary>
        /// Resumes animation for the specified image if the image is suspended.
        /// </summary>
        public static void ResumeAnimation(Image image)
        {
            ResumeAnimationHelper(image, true);
        }

        /// <summary>
        /// Resume clears the suspension and pushes the next cached frame into ImageAnimator; if the
        /// animator's entry is gone, the record is removed, so the image must be registered again
        /// before it animates.
        /// </summary>
        private static void ResumeAnimationHelper(Image image, bool invalidate)
        {
            if (!IsImageAnimationSuspended(image))
                return;

            // The indexer cannot throw here, because IsImageAnimationSuspended has just found the
            // key.
            AnimationInfo info = AnimatedImageManager.animationInfoDictionary[image];
            bool animationSucceeded = info.Resume();

            if (!animationSucceeded)
                animationInfoDictionary.Remove(image);

            if (invalidate)
                NotifyAnimationResumed();
        }

        /// <summary>
        /// Always detaches the shared handler from ImageAnimator, but keeps the record of a
        /// suspended image so the suspension lasts until ResumeAnimation.
        /// </summary>
        private static void StopAnimation(Image image)
        {
            ImageAnimator.StopAnimate(image, FrameChangedHandler);
            AnimationInfo info;

            if (AnimatedImageManager.AnimationInfoDictionary.TryGetValue(image, out info) && !info.IsSuspended)
                AnimatedImageManager.AnimationInfoDictionary.Remove(image);
        }

        /// <summary>
        /// Suspends all currently animated images.
        /// </summary>
        public static void SuspendAnimation()
        {
            // Each image goes through SuspendAnimation(Image), which skips images that are already
            // suspended or cannot animate.
            IList<Image> images = GetImagesInternal();

            if (images == null)
                return;

            foreach (Image image in images)
                SuspendAnimation(image);
        }

        /// <summary>
        /// Suspends a single image from being animated.
        /// </summary>
        /// <param name="image">The image to suspend.</param>
        public static void SuspendAnimation(Image image)
        {
            // A record is created if none exists, so an image can be suspended before any element
            // registers it; AnimateHelper will then refuse to start it.
            if (!CanAnimate(image))
                return;

            AnimationInfo info = GetAnimationInfo(image, true);

            // UpdateFrames runs only on the change from running to suspended, bringing the image
            // to the animator's current frame before it is frozen there.
            if (!info.IsSuspended)
                ImageAnimator.UpdateFrames(image);

            info.IsSuspended = true;
        }

        /// <summary>
        /// Releases an element's mapping only when it maps an image other than the one given;
        /// passing null, as InvalidateElements does, therefore always releases an element that is
        /// mapped. If the element already maps the same image, nothing changes.
        /// </summary>
        private static void UnhookHelper(Image image, UIElement owningElement, bool isBackgroundImage)
        {
            Dictionary<UIElement, Image> dictionary = isBackgroundImage ? elementToImageBackgroundMap : elementToImageMap;

            if (dictionary == null)
                return;

            Image mappedImage;

            if (!dictionary.TryGetValue(owningElement, out mappedImage))
                return;

            if (mappedImage != image)
            {
                dictionary.Remove(owningElement);
                // The element was mapped through AnimateHelper, which always creates the record,
                // but the record may since have been removed while the element stayed mapped.
                AnimationInfo info = GetAnimationInfo(mappedImage, false);
                if (info == null)
                    return;
                // The element is removed from the dictionary before the record is consulted, so
                // the map and the record's element list drop the element together.
                info.UnmapElement(owningElement, isBackgroundImage);
                
                // The previous image is stopped only when no other element still maps it and it is
                // not suspended.
                if (!info.HasMappedElements() && !info.IsSuspended)
                {
                    StopAnimation(mappedImage);
                }
            }
        }

        internal static void UnhookImageIfNecessary(Image image, UIElement owningElement)
        {
            UnhookHelper(image, owningElement, false);
        }

        internal static void UnhookImageBackgroundIfNecessary(Image image, UIElement owningElement)
        {
            UnhookHelper(image, owningElement, true);
        }

        /// <summary>
        /// Per-image state: the elements showing the image, a weak reference to ImageAnimator's
        /// nonpublic per-image entry reached by reflection, and FrameCount and ActiveFrame copied
        /// from that entry and then advanced locally on each tick.
        /// </summary>
        internal class AnimationInfo
        {
            private static Type imageInfoType;
            private WeakReference imageInfoRef;
            /// <summary>
            /// Set by SetFrame so that the next tick keeps the frame just set. Example: after
            /// SetFrame(3), ActiveFrame is 3, the next tick clears the flag and stays on 3, and the
            /// tick after that moves to 4.
            /// </summary>
            private bool ignoreNextBump;
            private List<UIElement> imageElements;
            private List<UIElement> imageBackgroundElements;

            internal AnimationInfo()
            {
            }

            internal int FrameCount { get; private set; }

            internal int ActiveFrame { get; private set; }

            internal bool IsSuspended { get; set; }

            internal bool IsTargetAlive
            {
                get { return this.imageInfoRef != null && this.imageInfoRef.IsAlive; }
            }

            /// <summary>
            /// True when the image is suspended, when every mapped element is disabled, or when no
            /// element is mapped at all.
            /// </summary>
            internal bool IsSuspendedResolved 
            {
                get
                {
                    if (IsSuspended)
                        return true;

                    return !HasMappedElements(true);
                }
            }

            private static Type ImageAnimatorType
            {
                get { return typeof(ImageAnimator); }
            }

            /// <summary>
            /// Looks up ImageAnimator's nonpublic nested type named ImageInfo once and caches it in
            /// a plain static, so unlike the manager's fields it is shared by all threads.
            /// </summary>
            private static Type ImageInfoType
            {
                get
                {
                    if (imageInfoType == null)
                        imageInfoType = AnimationInfo.ImageAnimatorType.GetNestedType("ImageInfo", BindingFlags.NonPublic | BindingFlags.Instance);

                    return imageInfoType;
                }
            }

            /// <summary>
            /// Wraps modulo FrameCount: with FrameCount 4 the frames run 0, 1, 2, 3, 0. A
            /// FrameCount of 0 leaves ActiveFrame unchanged and avoids dividing by zero.
            /// </summary>
            private void BumpActiveFrame()
            {
                if (this.ignoreNextBump)
                {
                    this.ignoreNextBump = false;
                    return;
                }

                if (this.FrameCount != 0)
                    this.ActiveFrame = ++this.ActiveFrame % this.FrameCount;
            }

            /// <summary>
            /// The frame is advanced first, then foreground elements are invalidated, then
            /// background elements.
            /// </summary>
            internal void BumpFrameAndInvalidateElements()
            {
                BumpActiveFrame();
                InvalidateElements(false);
                InvalidateElements(true);
            }

            internal bool HasMappedElements(bool enabledElementsOnly = false)
            {
                return HasMappedElementsHelper(false, enabledElementsOnly) || HasMappedElementsHelper(true, enabledElementsOnly);
            }

            private bool HasMappedElementsHelper(bool backgroundImage, bool enabledElementsOnly)
            {
                List<UIElement> elements = backgroundImage ? imageBackgroundElements : imageElements;
                
                if (elements == null)
                    return false;

                // The enabled-only form is what IsSuspendedResolved uses, so disabled elements
                // alone do not keep the frame advancing.
                if (enabledElementsOnly)
                    return elements.Where(element => element.Enabled).Any();

                else
                    return elements.Count > 0;
            }

            /// <summary>
            /// Invalidates every live element in one list. An element counts as gone when its
            /// control is null or disposed, or when it has no parent and is neither a control-level
            /// element nor a synchronization element.
            /// </summary>
            private void InvalidateElements(bool isBackground)
            {
                List<UIElement> unhooks = null;
                List<UIElement> owningElements = isBackground ? imageBackgroundElements : imageElements;
                if (owningElements == null)
                    return;
                foreach (UIElement element in owningElements)
                {
                    // Unhook the element if it's been disposed or removed from the tree.
                    if ((!(element is ControlUIElementBase) && !(element is AnimatedImageSynchronizationElement) && element.Parent == null) ||
                        (element.Control == null || element.Control.IsDisposed))
                    {
                        // Gone elements are collected here rather than released inside the loop,
                        // because UnhookHelper can remove them from this very list and changing a
                        // List during foreach throws.
                        if (unhooks == null)
                            unhooks = new List<UIElement>() { element };
                        else
                            unhooks.Add(element);

                        continue;
                    }

                    element.Invalidate();
                }

                if (unhooks != null)
                {
                    foreach (UIElement unhook in unhooks)
                    {
                        // A null image makes UnhookHelper release whatever image the element maps,
                        // which may also stop that image and drop its record.
                        UnhookHelper(null, unhook, isBackground);    
                    }
                }
            }

            internal bool IsElementMapped(UIElement element, bool isBackgroundImage)
            {
                List<UIElement> elements = isBackgroundImage ? imageBackgroundElements : imageElements;
                return elements != null && elements.Contains(element);
            }

            /// <summary>
            /// Adds the element at most once to the chosen list, creating the list on first use.
            /// </summary>
            internal void MapElement(UIElement element, bool isBackgroundImage)
            {
                List<UIElement> elements = null;

                if (isBackgroundImage)
                {
                    if (imageBackgroundElements == null)
                        imageBackgroundElements = new List<UIElement>();

                    elements = imageBackgroundElements;
                }
                else
                {
                    if (imageElements == null)
                        imageElements = new List<UIElement>();

                    elements = imageElements;
                }

                if (elements == null)
                    elements = new List<UIElement>();

                if (!elements.Contains(element))
                    elements.Add(element);
            }

            internal void UnmapElement(UIElement element, bool isBackgroundImage)
            {
                List<UIElement> elements = isBackgroundImage ? imageBackgroundElements : imageElements;

                if (elements == null)
                    return;

                elements.Remove(element);
            }

            /// <summary>
            /// Returns true when the image was not suspended. Otherwise it advances to the next
            /// cached frame and writes it into ImageAnimator; SetFrame's ignoreNextBump then keeps
            /// the next tick from skipping past it.
            /// </summary>
            internal bool Resume()
            {
                if (this.IsSuspended)
                {
                    this.IsSuspended = false;
                    BumpActiveFrame();
                    return SetFrame(this.ActiveFrame);
                }

                return true;
            }

            /// <summary>
            /// Returns false when the animator's entry is gone. The frame is clamped first: with
            /// FrameCount 5, -2 becomes 0 and 7 becomes 4; with FrameCount 0 it becomes 0. The
            /// value is then written through reflection to the entry's public Frame property.
            /// </summary>
            internal bool SetFrame(int frameNumber)
            {
                if (this.imageInfoRef == null || !this.imageInfoRef.IsAlive)
                {
                    return false;
                }

                if (frameNumber < 0)
                    frameNumber = 0;

                else if (frameNumber >= this.FrameCount)
                    frameNumber = Math.Max(0, this.FrameCount - 1);

                this.ignoreNextBump = true;
                PropertyInfo pi = AnimationInfo.ImageInfoType.GetProperty("Frame", BindingFlags.Public | BindingFlags.Instance);
                pi.SetValue(this.imageInfoRef.Target, frameNumber, null);
                this.ActiveFrame = frameNumber;

                return true;
            }

            /// <summary>
            /// Finds ImageAnimator's entry for the image by reading its private static list field
            /// and that list's backing array, then comparing each entry's Image by reference.
            /// FrameCount 1 and ActiveFrame 0 are set first, so a failed search leaves a
            /// single-frame state and returns false.
            /// </summary>
            internal bool VerifyInitialized(Image image)
            {
                if (this.IsTargetAlive)
                    return true;

                FieldInfo imageInfoListInfo = ImageAnimatorType.GetField("imageInfoList", BindingFlags.NonPublic | BindingFlags.Static);
                IEnumerable imageInfoList = imageInfoListInfo.GetValue(null) as IEnumerable;
                FieldInfo itemsInfo = imageInfoList.GetType().GetField("_items", BindingFlags.NonPublic | BindingFlags.Instance);
                IEnumerable items = itemsInfo.GetValue(imageInfoList) as IEnumerable;
                Type imageInfoType = ImageInfoType;
                PropertyInfo imageProperty = imageInfoType.GetProperty("Image", BindingFlags.NonPublic | BindingFlags.Instance);
                PropertyInfo frameCountProperty = imageInfoType.GetProperty("FrameCount", BindingFlags.Public | BindingFlags.Instance);
                PropertyInfo frameProperty = imageInfoType.GetProperty("Frame", BindingFlags.Public | BindingFlags.Instance);

                this.FrameCount = 1;
                this.ActiveFrame = 0;

                foreach (var item in items)
                {
                    // Unused slots at the end of the backing array are null and are skipped.
                    if (item == null)
                        continue;

                    if (image == imageProperty.GetValue(item, null))
                    {
                        this.FrameCount = (int)frameCountProperty.GetValue(item, null);
                        this.ActiveFrame = (int)frameProperty.GetValue(item, null);
                        imageInfoRef = new WeakReference(item);
                        return true;
                    }
                }

                return false;
            }
        }

        #region AnimatedImageSynchronizationElement
        /// <summary>
        /// An element with no parent whose control comes from its primary context.
        /// InvalidateElements exempts it from the parent check, and its Invalidate repaints the
        /// whole control once the control's handle exists.
        /// </summary>
        internal class AnimatedImageSynchronizationElement : UIElement
        {
            public AnimatedImageSynchronizationElement(Control owner)
            {
                PrimaryContext = owner;
            }

            public override Control Control
            {
                get
                {
                    return GetContext() as Control;
                }
            }

            public override void Dispose()
            {
                base.Dispose();
                // Releases the reference to the owning control after the base disposal.
                PrimaryContext = null;
            }

            public override void Invalidate()
            {
                Control control = this.Control;

                if (control != null && control.IsHandleCreated)
                    control.Invalidate();
            }
        }
        #endregion AnimatedImageSynchronizationElement

        #region AnimatedImageThreadSynchronizer

        /// <summary>
        /// Moves ImageAnimator's frame notifications onto the context captured when the
        /// synchronizer is built, which is the thread that first needed FrameChangedHandler.
        /// </summary>
        private class AnimatedImageThreadSynchronizer
        {
            private SynchronizationContext synchronizationContext;

            internal AnimatedImageThreadSynchronizer()
            {
                this.synchronizationContext = SynchronizationContext.Current;
            }

            public void OnFrameChanged(object sender, EventArgs e)
            {
                // The sender (the Image) is passed as the post's state, and EventArgs.Empty
                // replaces the original arguments.
                this.synchronizationContext.Post(originalSender => AnimatedImageManager.OnFrameChanged(originalSender, EventArgs.Empty), sender);
            }
        }

        #endregion

        #region AnimationResumed

        /// <summary>
        /// The delegate holder is created on the first subscription; removing a handler when none
        /// was ever added does nothing.
        /// </summary>
        internal static event EventHandler AnimationResumed
        {
            add
            {
                if (AnimatedImageManager.animationResumedDelegate == null)
                    AnimatedImageManager.animationResumedDelegate = new WeakReferenceMulticastDelegate<EventArgs>(typeof(EventHandler));

                AnimatedImageManager.animationResumedDelegate.AddHandler(value);
            }
            remove
            {
                if (AnimatedImageManager.animationResumedDelegate != null)
                    AnimatedImageManager.animationResumedDelegate.RemoveHandler(value);
            }
        }

        private static void OnAnimationResumed(EventArgs e)
        {
            if (AnimatedImageManager.animationResumedDelegate != null)
                AnimatedImageManager.animationResumedDelegate.Invoke(null, e);
        }

        #endregion

        #region ImageFrameChanged

        /// <summary>
        /// The first subscriber is stored directly and later ones are combined; removing a handler
        /// while the delegate is null does nothing.
        /// </summary>
        public static event EventHandler<ImageFrameChangedEventArgs> ImageFrameChanged
        {
            add
            {
                if (imageFrameChangedDelegate == null)
                {
                    imageFrameChangedDelegate = value;
                    return;
                }

                imageFrameChangedDelegate += value;
            }
            remove
            {
                if (imageFrameChangedDelegate != null)
                    imageFrameChangedDelegate -= value;
            }
        }

        /// <summary>
        /// Handlers receive the cached frame and may set CurrentFrame to jump or ask for
        /// suspension. Suspension is applied before the frame change. Example: with ActiveFrame 2,
        /// a handler that sets CurrentFrame to 0 causes SetFrame(0), and the next tick stays on 0.
        /// </summary>
        private static void OnImageFrameChanged(Image image)
        {
            AnimationInfo info;

            if (imageFrameChangedDelegate != null &&
                AnimationInfoDictionary.TryGetValue(image, out info))
            {
                ImageFrameChangedEventArgs e = new ImageFrameChangedEventArgs(image, info);
                imageFrameChangedDelegate(image, e);

                if (e.SuspendAnimation)
                    SuspendAnimation(image);

                if (info.ActiveFrame != e.CurrentFrame)
                    info.SetFrame(e.CurrentFrame);
            }
        }

        /// <summary>
        /// Snapshot of one image's frame state for a single tick; CurrentFrame and SuspendAnimation
        /// are the two values a handler can write back.
        /// </summary>
        public class ImageFrameChangedEventArgs : EventArgs
        {
            internal ImageFrameChangedEventArgs(Image image, AnimationInfo info)
            {
                this.Image = image;
                this.CurrentFrame = info.ActiveFrame;
                this.FrameCount = info.FrameCount;
            }

            public Image Image { get; private set; }

            public int CurrentFrame { get; set; }

            public int FrameCount { get; private set; }

            /// <summary>
            /// With FrameCount 4 this is true when CurrentFrame is 3.
            /// </summary>
            public bool IsLastFrame { get { return this.CurrentFrame + 1 == this.FrameCount; } }

            public bool SuspendAnimation { get; set; }
        }

        #endregion ImageFrameChanged
    }
}
