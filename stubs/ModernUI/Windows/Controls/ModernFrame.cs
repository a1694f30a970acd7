// Plain stand-in for the ModernUI for WPF library (no registry here serves it). A frame that loads a page by Uri
// (Application.LoadComponent, one instance a page kept by the frame), tells pages implementing IContent about
// the navigation, keeps a back history and handles NavigationCommands.GoToPage and NavigationCommands.BrowseBack.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using FirstFloor.ModernUI.Windows.Navigation;

namespace FirstFloor.ModernUI.Windows.Controls
{
    public class ModernFrame : ContentControl
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(Uri), typeof(ModernFrame),
            new FrameworkPropertyMetadata(null, OnSourceChanged));

        private readonly Stack<Uri> history = new Stack<Uri>();
        private readonly Dictionary<string, object> cache = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private Uri currentSource;
        private string currentPath;
        private bool ignoreSourceChange;
        private bool pendingNavigation;
        private NavigationType nextNavigationType = NavigationType.New;

        public event EventHandler<NavigatingCancelEventArgs> Navigating;
        public event EventHandler<NavigationEventArgs> Navigated;

        public ModernFrame()
        {
            Focusable = true;
            IsTabStop = false;
            FocusVisualStyle = null;
            CommandBindings.Add(new CommandBinding(NavigationCommands.GoToPage, (s, e) => GoToPage(e.Parameter), (s, e) => e.CanExecute = CanGoToPage(e.Parameter)));
            CommandBindings.Add(new CommandBinding(NavigationCommands.BrowseBack, (s, e) => BrowseBack(e.Parameter), (s, e) => e.CanExecute = CanBrowseBack(e.Parameter)));
            Loaded += ModernFrame_Loaded;
        }

        public Uri Source
        {
            get { return (Uri)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public bool CanGoBack
        {
            get { return history.Count > 0; }
        }

        public bool CanGoToPage(object parameter)
        {
            return ResolveUri(parameter) != null;
        }

        /// <summary>Navigates to a Uri or Uri string; "#fragment" alone stays on the page, a path without "/" is relative to the current page.</summary>
        public void GoToPage(object parameter)
        {
            var uri = ResolveUri(parameter);
            if (uri != null) SetCurrentValue(SourceProperty, uri);
        }

        public bool CanBrowseBack(object parameter)
        {
            return history.Count > 0 || ResolveUri(parameter) != null;
        }

        /// <summary>Goes back in the history; with no history, goes to the page given as parameter (if any).</summary>
        public void BrowseBack(object parameter)
        {
            while (history.Count > 0 && Equals(history.Peek(), Source)) history.Pop();
            if (history.Count > 0) {
                nextNavigationType = NavigationType.Back;
                SetCurrentValue(SourceProperty, history.Peek());
                nextNavigationType = NavigationType.New;
            } else {
                GoToPage(parameter);
            }
        }

        private static void OnSourceChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var frame = (ModernFrame)o;
            if (frame.ignoreSourceChange) return;
            var type = frame.nextNavigationType;
            frame.nextNavigationType = NavigationType.New;
            if (!frame.IsLoaded) {
                frame.pendingNavigation = true;
                return;
            }
            frame.Navigate((Uri)e.NewValue, type);
        }

        private void ModernFrame_Loaded(object sender, RoutedEventArgs e)
        {
            if (!pendingNavigation) return;
            pendingNavigation = false;
            Navigate(Source, NavigationType.New);
        }

        private void Navigate(Uri target, NavigationType type)
        {
            string path, fragment;
            Split(target, out path, out fragment);

            object cached;
            if (path != null && currentPath != null && string.Equals(path, currentPath, StringComparison.OrdinalIgnoreCase)
                && cache.TryGetValue(path, out cached) && ReferenceEquals(cached, Content)) {
                // same page, other fragment
                UpdateHistory(type);
                currentSource = target;
                var samePage = Content as IContent;
                if (samePage != null && !string.IsNullOrEmpty(fragment))
                    samePage.OnFragmentNavigation(new FragmentNavigationEventArgs { Frame = this, Fragment = fragment });
                return;
            }

            var args = new NavigatingCancelEventArgs { Frame = this, Source = target, NavigationType = type };
            if (Navigating != null) Navigating(this, args);
            if (args.Cancel || !CanLeave(args)) {
                // put Source back once the current change (and any binding transfer) is over
                var previous = currentSource;
                Dispatcher.BeginInvoke(DispatcherPriority.Send, (Action)(() => {
                    ignoreSourceChange = true;
                    SetCurrentValue(SourceProperty, previous);
                    ignoreSourceChange = false;
                }));
                return;
            }

            // Content loads synchronously here during the Source change, so on a loaded frame,
            // OnNavigatedTo and OnFragmentNavigation run before GoToPage returns; ModernUI's own
            // ModernFrame loads content asynchronously through its ContentLoader.
            var newContent = LoadContent(path);
            UpdateHistory(type);
            var navArgs = new NavigationEventArgs { Frame = this, Source = target, Content = newContent, NavigationType = type };
            var oldPage = Content as IContent;
            if (oldPage != null && !ReferenceEquals(oldPage, newContent)) oldPage.OnNavigatedFrom(navArgs);

            currentSource = target;
            currentPath = path;
            Content = newContent;
            if (IsLoaded) UpdateLayout();

            var page = newContent as IContent;
            if (page != null) {
                page.OnNavigatedTo(navArgs);
                // the page sent the frame elsewhere
                if (!ReferenceEquals(Content, newContent)) return;
                if (!string.IsNullOrEmpty(fragment))
                    page.OnFragmentNavigation(new FragmentNavigationEventArgs { Frame = this, Fragment = fragment });
            }
            if (Navigated != null) Navigated(this, navArgs);

            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action)(() => {
                if (IsLoaded && !IsKeyboardFocusWithin) Focus();
            }));
        }

        private void UpdateHistory(NavigationType type)
        {
            // a page that sends the frame elsewhere while being shown is kept, so that going back returns to it
            if (type == NavigationType.New && currentSource != null) history.Push(currentSource);
            else if (type == NavigationType.Back && history.Count > 0) history.Pop();
        }

        /// <summary>Asks the pages of the frames inside this one, then this frame's page, whether they may be left.</summary>
        private bool CanLeave(NavigatingCancelEventArgs args)
        {
            foreach (var child in ChildFrames(Content as DependencyObject)) {
                var childArgs = new NavigatingCancelEventArgs { Frame = child, Source = child.Source, NavigationType = args.NavigationType, IsParentFrameNavigating = true };
                if (!child.CanLeave(childArgs)) return false;
            }
            var page = Content as IContent;
            if (page != null) page.OnNavigatingFrom(args);
            return !args.Cancel;
        }

        private static IEnumerable<ModernFrame> ChildFrames(DependencyObject parent)
        {
            if (!(parent is Visual)) yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++) {
                var child = VisualTreeHelper.GetChild(parent, i);
                var frame = child as ModernFrame;
                if (frame != null) {
                    yield return frame;
                } else {
                    foreach (var inner in ChildFrames(child)) yield return inner;
                }
            }
        }

        private object LoadContent(string path)
        {
            if (path == null) return null;
            object content;
            if (cache.TryGetValue(path, out content)) return content;
            try {
                content = Application.LoadComponent(new Uri(path, UriKind.Relative));
                cache[path] = content;
            } catch (Exception ex) {
                while (ex.InnerException != null) ex = ex.InnerException;
                content = new TextBlock { Text = path + Environment.NewLine + ex.Message, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(8) };
            }
            return content;
        }

        private Uri ResolveUri(object parameter)
        {
            var uri = parameter as Uri;
            var text = parameter as string;
            if (uri == null && string.IsNullOrEmpty(text)) return null;
            if (uri == null) {
                if (text.StartsWith("#")) return currentPath == null ? null : new Uri(currentPath + text, UriKind.Relative);
                uri = new Uri(text, UriKind.RelativeOrAbsolute);
            }
            if (!uri.IsAbsoluteUri && !uri.OriginalString.StartsWith("/") && currentPath != null) {
                var resolved = new Uri(new Uri("http://frame" + currentPath), uri.OriginalString);
                uri = new Uri(Uri.UnescapeDataString(resolved.AbsolutePath) + resolved.Fragment, UriKind.Relative);
            }
            return uri;
        }

        private static void Split(Uri uri, out string path, out string fragment)
        {
            path = null;
            fragment = null;
            if (uri == null) return;
            string text = uri.IsAbsoluteUri ? Uri.UnescapeDataString(uri.AbsolutePath) + uri.Fragment : uri.OriginalString;
            int hash = text.IndexOf('#');
            if (hash >= 0) {
                fragment = text.Substring(hash + 1);
                text = text.Substring(0, hash);
            }
            path = text.Length == 0 ? null : text;
        }
    }
}
