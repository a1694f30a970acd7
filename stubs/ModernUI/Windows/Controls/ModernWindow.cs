// Plain stand-in for the ModernUI for WPF library (no registry here serves it). A window whose content is built
// here: a row of title links, a row of menu link groups, a row with the selected group's links and a ModernFrame
// showing ContentSource. Do not set Content on it; set ContentSource. No styling.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using FirstFloor.ModernUI.Presentation;

namespace FirstFloor.ModernUI.Windows.Controls
{
    /// <summary>
    /// The title row, group row, link row and frame are plain controls placed in Content by the
    /// constructor, not parts of a control template as in the library, so a Style or Template set
    /// on the window cannot change or restyle the menu.
    /// </summary>
    public class ModernWindow : Window
    {
        public static readonly DependencyProperty ContentSourceProperty = DependencyProperty.Register("ContentSource", typeof(Uri), typeof(ModernWindow),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (o, e) => ((ModernWindow)o).SyncMenu()));
        public static readonly DependencyProperty MenuLinkGroupsProperty = DependencyProperty.Register("MenuLinkGroups", typeof(LinkGroupCollection), typeof(ModernWindow),
            new PropertyMetadata(null, OnMenuLinkGroupsChanged));
        public static readonly DependencyProperty TitleLinksProperty = DependencyProperty.Register("TitleLinks", typeof(LinkCollection), typeof(ModernWindow),
            new PropertyMetadata(null, (o, e) => ((ModernWindow)o).titleList.ItemsSource = (LinkCollection)e.NewValue));

        private readonly ListBox titleList = CreateRow();
        private readonly ListBox groupList = CreateRow();
        private readonly ListBox linkList = CreateRow();
        private readonly ModernFrame frame = new ModernFrame();
        private bool syncing;

        public ModernWindow()
        {
            titleList.HorizontalAlignment = HorizontalAlignment.Right;
            DockPanel.SetDock(titleList, Dock.Top);
            DockPanel.SetDock(groupList, Dock.Top);
            DockPanel.SetDock(linkList, Dock.Top);
            titleList.SelectionChanged += (s, e) => NavigateLink(titleList.SelectedItem as Link);
            linkList.SelectionChanged += (s, e) => NavigateLink(linkList.SelectedItem as Link);
            groupList.SelectionChanged += GroupList_SelectionChanged;
            frame.SetBinding(ModernFrame.SourceProperty, new Binding("ContentSource") { Source = this, Mode = BindingMode.TwoWay });

            var root = new DockPanel();
            root.Children.Add(titleList);
            root.Children.Add(groupList);
            root.Children.Add(linkList);
            root.Children.Add(frame);
            Content = root;

            CommandBindings.Add(new CommandBinding(NavigationCommands.GoToPage, (s, e) => frame.GoToPage(e.Parameter), (s, e) => e.CanExecute = frame.CanGoToPage(e.Parameter)));
            CommandBindings.Add(new CommandBinding(NavigationCommands.BrowseBack, (s, e) => frame.BrowseBack(e.Parameter), (s, e) => e.CanExecute = frame.CanBrowseBack(e.Parameter)));

            SetCurrentValue(MenuLinkGroupsProperty, new LinkGroupCollection());
            SetCurrentValue(TitleLinksProperty, new LinkCollection());
        }

        public Uri ContentSource
        {
            get { return (Uri)GetValue(ContentSourceProperty); }
            set { SetValue(ContentSourceProperty, value); }
        }

        public LinkGroupCollection MenuLinkGroups
        {
            get { return (LinkGroupCollection)GetValue(MenuLinkGroupsProperty); }
            set { SetValue(MenuLinkGroupsProperty, value); }
        }

        public LinkCollection TitleLinks
        {
            get { return (LinkCollection)GetValue(TitleLinksProperty); }
            set { SetValue(TitleLinksProperty, value); }
        }

        private static ListBox CreateRow()
        {
            var items = new FrameworkElementFactory(typeof(StackPanel));
            items.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            var row = new ListBox { DisplayMemberPath = "DisplayName", ItemsPanel = new ItemsPanelTemplate(items) };
            row.SetBinding(VisibilityProperty, new Binding("HasItems") { Source = row, Converter = new BooleanToVisibilityConverter() });
            return row;
        }

        private static void OnMenuLinkGroupsChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var window = (ModernWindow)o;
            var oldGroups = e.OldValue as LinkGroupCollection;
            var newGroups = e.NewValue as LinkGroupCollection;
            if (oldGroups != null) oldGroups.CollectionChanged -= window.MenuLinkGroups_CollectionChanged;
            if (newGroups != null) newGroups.CollectionChanged += window.MenuLinkGroups_CollectionChanged;
            window.groupList.ItemsSource = newGroups;
            window.SyncMenu();
        }

        private void MenuLinkGroups_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SyncMenu();
        }

        private void NavigateLink(Link link)
        {
            if (syncing || link == null || link.Source == null) return;
            SetCurrentValue(ContentSourceProperty, link.Source);
        }

        private void GroupList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var group = groupList.SelectedItem as LinkGroup;
            linkList.ItemsSource = group == null ? null : group.Links;
            if (syncing || group == null) return;
            // choosing a group shows its first page
            NavigateLink(group.Links.FirstOrDefault(l => l.Source != null));
        }

        /// <summary>Marks the group and link of the page shown (none when the page came from elsewhere).</summary>
        private void SyncMenu()
        {
            var source = ContentSource;
            var groups = MenuLinkGroups;
            if (source == null && groups != null && groups.Count > 0 && groupList.SelectedItem == null) {
                groupList.SelectedItem = groups[0];
                return;
            }
            syncing = true;
            try {
                var group = groups == null ? null : groups.FirstOrDefault(g => FindLink(g.Links, source) != null);
                if (group != null) groupList.SelectedItem = group;
                linkList.SelectedItem = FindLink(linkList.ItemsSource as LinkCollection, source);
                titleList.SelectedItem = FindLink(TitleLinks, source);
            } finally {
                syncing = false;
            }
        }

        private static Link FindLink(LinkCollection links, Uri source)
        {
            if (links == null || source == null) return null;
            return links.FirstOrDefault(l => l.Source != null && string.Equals(l.Source.OriginalString, source.OriginalString, StringComparison.OrdinalIgnoreCase));
        }
    }
}
