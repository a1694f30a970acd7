// Plain stand-in for the ModernUI for WPF library (no registry here serves it). A list of links and, beside it,
// a ModernFrame showing the selected link's page; no styling.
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
    /// The tab's look is a fixed template built in code, a ListBox of links docked beside a
    /// ModernFrame, rather than the library's themed, restyleable template.
    /// </summary>
    public class ModernTab : Control
    {
        public static readonly DependencyProperty LinksProperty = DependencyProperty.Register("Links", typeof(LinkCollection), typeof(ModernTab),
            new PropertyMetadata(null, OnLinksChanged));
        public static readonly DependencyProperty SelectedSourceProperty = DependencyProperty.Register("SelectedSource", typeof(Uri), typeof(ModernTab),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedSourceChanged));
        public static readonly DependencyProperty LayoutProperty = DependencyProperty.Register("Layout", typeof(TabLayout), typeof(ModernTab),
            new PropertyMetadata(TabLayout.Tab, (o, e) => ((ModernTab)o).ApplyLayout()));

        private ListBox linkList;
        private ModernFrame frame;
        private bool selecting;

        public ModernTab()
        {
            // The template is assigned as a local value, so a Style that sets Template has no
            // effect on this control, unlike the library, where a style can replace the template.
            Template = CreateTemplate();
            SetCurrentValue(LinksProperty, new LinkCollection());
            CommandBindings.Add(new CommandBinding(NavigationCommands.GoToPage, (s, e) => frame.GoToPage(e.Parameter), (s, e) => e.CanExecute = frame != null && frame.CanGoToPage(e.Parameter)));
            CommandBindings.Add(new CommandBinding(NavigationCommands.BrowseBack, (s, e) => frame.BrowseBack(e.Parameter), (s, e) => e.CanExecute = frame != null && frame.CanBrowseBack(e.Parameter)));
            Loaded += (s, e) => SelectFirstLink();
        }

        public LinkCollection Links
        {
            get { return (LinkCollection)GetValue(LinksProperty); }
            set { SetValue(LinksProperty, value); }
        }

        public Uri SelectedSource
        {
            get { return (Uri)GetValue(SelectedSourceProperty); }
            set { SetValue(SelectedSourceProperty, value); }
        }

        public TabLayout Layout
        {
            get { return (TabLayout)GetValue(LayoutProperty); }
            set { SetValue(LayoutProperty, value); }
        }

        private static ControlTemplate CreateTemplate()
        {
            var list = new FrameworkElementFactory(typeof(ListBox), "PART_Links");
            list.SetValue(ItemsControl.DisplayMemberPathProperty, "DisplayName");
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Links") { RelativeSource = RelativeSource.TemplatedParent });

            var content = new FrameworkElementFactory(typeof(ModernFrame), "PART_Frame");
            content.SetBinding(ModernFrame.SourceProperty, new Binding("SelectedSource") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });

            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(list);
            panel.AppendChild(content);
            return new ControlTemplate(typeof(ModernTab)) { VisualTree = panel };
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (linkList != null) linkList.SelectionChanged -= LinkList_SelectionChanged;
            linkList = GetTemplateChild("PART_Links") as ListBox;
            frame = GetTemplateChild("PART_Frame") as ModernFrame;
            if (linkList != null) linkList.SelectionChanged += LinkList_SelectionChanged;
            ApplyLayout();
            SelectLink();
        }

        private void ApplyLayout()
        {
            if (linkList == null) return;
            var row = Layout == TabLayout.Tab;
            DockPanel.SetDock(linkList, row ? Dock.Top : Dock.Left);
            var items = new FrameworkElementFactory(typeof(StackPanel));
            items.SetValue(StackPanel.OrientationProperty, row ? Orientation.Horizontal : Orientation.Vertical);
            linkList.ItemsPanel = new ItemsPanelTemplate(items);
        }

        private static void OnLinksChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var tab = (ModernTab)o;
            var oldLinks = e.OldValue as LinkCollection;
            var newLinks = e.NewValue as LinkCollection;
            if (oldLinks != null) oldLinks.CollectionChanged -= tab.Links_CollectionChanged;
            if (newLinks != null) newLinks.CollectionChanged += tab.Links_CollectionChanged;
            tab.SelectFirstLink();
        }

        private void Links_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SelectFirstLink();
        }

        /// <summary>With no page chosen yet, the first link that has a Source is shown.</summary>
        private void SelectFirstLink()
        {
            if (SelectedSource != null || Links == null) {
                SelectLink();
                return;
            }
            var first = Links.FirstOrDefault(l => l.Source != null);
            if (first != null) SetCurrentValue(SelectedSourceProperty, first.Source);
        }

        private static void OnSelectedSourceChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((ModernTab)o).SelectLink();
        }

        /// <summary>Marks the link of the page shown, or none when the page came from elsewhere.</summary>
        private void SelectLink()
        {
            if (linkList == null || Links == null) return;
            var source = SelectedSource;
            var link = source == null ? null : Links.FirstOrDefault(l => l.Source != null
                && string.Equals(l.Source.OriginalString, source.OriginalString, StringComparison.OrdinalIgnoreCase));
            selecting = true;
            linkList.SelectedItem = link;
            selecting = false;
        }

        private void LinkList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (selecting) return;
            var link = linkList.SelectedItem as Link;
            if (link != null && link.Source != null) SetCurrentValue(SelectedSourceProperty, link.Source);
        }
    }
}
