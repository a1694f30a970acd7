// Plain stand-in for the ModernUI for WPF library (no registry here serves it). A modal window showing its Content
// above a row of buttons; ShowMessage works like MessageBox.Show. No styling.
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Interop;

namespace FirstFloor.ModernUI.Windows.Controls
{
    public class ModernDialog : Window
    {
        public static readonly DependencyProperty ButtonsProperty = DependencyProperty.Register("Buttons", typeof(IEnumerable<Button>), typeof(ModernDialog));

        private bool modal;

        public ModernDialog()
        {
            OkButton = CreateButton("OK", "OK", MessageBoxResult.OK, true);
            YesButton = CreateButton("Yes", "Sim", MessageBoxResult.Yes, true);
            NoButton = CreateButton("No", "Não", MessageBoxResult.No, false);
            CancelButton = CreateButton("Cancel", "Cancelar", MessageBoxResult.Cancel, false);
            CloseButton = CreateButton("Close", "Fechar", MessageBoxResult.None, false);
            Buttons = new[] { CloseButton };

            SizeToContent = SizeToContent.WidthAndHeight;
            MinWidth = 320;
            MaxWidth = 640;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Template = CreateTemplate();

            // text content wraps
            var text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding());
            text.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            Resources.Add(new DataTemplateKey(typeof(string)), new DataTemplate(typeof(string)) { VisualTree = text });

            var main = Application.Current == null ? null : Application.Current.MainWindow;
            if (main != null && main != this && main.IsVisible) Owner = main;
            Loaded += (s, e) => modal = ComponentDispatcher.IsThreadModal;
        }

        public IEnumerable<Button> Buttons
        {
            get { return (IEnumerable<Button>)GetValue(ButtonsProperty); }
            set { SetValue(ButtonsProperty, value); }
        }

        public Button OkButton { get; private set; }

        public Button YesButton { get; private set; }

        public Button NoButton { get; private set; }

        public Button CancelButton { get; private set; }

        public Button CloseButton { get; private set; }

        /// <summary>The button pressed last (None when the window was closed otherwise).</summary>
        public MessageBoxResult MessageBoxResult { get; private set; }

        public static MessageBoxResult ShowMessage(string text, string title, MessageBoxButton button)
        {
            return ShowMessage(text, title, button, null);
        }

        public static MessageBoxResult ShowMessage(string text, string title, MessageBoxButton button, Window owner)
        {
            // Here the text is shown plain and wrapped. ModernUI's own ShowMessage renders it as
            // BBCode, so BBCode tags in a message appear literally in this stub.
            var dialog = new ModernDialog { Title = title, Content = text };
            if (owner != null) dialog.Owner = owner;
            switch (button) {
                case MessageBoxButton.OK:
                    dialog.Buttons = new[] { dialog.OkButton };
                    break;
                case MessageBoxButton.OKCancel:
                    dialog.Buttons = new[] { dialog.OkButton, dialog.CancelButton };
                    break;
                case MessageBoxButton.YesNo:
                    dialog.Buttons = new[] { dialog.YesButton, dialog.NoButton };
                    break;
                case MessageBoxButton.YesNoCancel:
                    dialog.Buttons = new[] { dialog.YesButton, dialog.NoButton, dialog.CancelButton };
                    break;
            }
            dialog.ShowDialog();
            return dialog.MessageBoxResult;
        }

        private Button CreateButton(string english, string portuguese, MessageBoxResult result, bool isDefault)
        {
            var caption = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "pt" ? portuguese : english;
            var button = new Button { Content = caption, IsDefault = isDefault, MinWidth = 80, Margin = new Thickness(4, 0, 0, 0) };
            button.Click += (s, e) => {
                MessageBoxResult = result;
                if (modal) DialogResult = result == MessageBoxResult.OK || result == MessageBoxResult.Yes;
                else Close();
            };
            return button;
        }

        private static ControlTemplate CreateTemplate()
        {
            var buttonsPanel = new FrameworkElementFactory(typeof(StackPanel));
            buttonsPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            var buttons = new FrameworkElementFactory(typeof(ItemsControl));
            buttons.SetValue(DockPanel.DockProperty, Dock.Bottom);
            buttons.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Right);
            buttons.SetValue(MarginProperty, new Thickness(12));
            buttons.SetValue(ItemsControl.ItemsPanelProperty, new ItemsPanelTemplate(buttonsPanel));
            buttons.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Buttons") { RelativeSource = RelativeSource.TemplatedParent });

            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(MarginProperty, new Thickness(12, 12, 12, 0));

            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(buttons);
            panel.AppendChild(content);

            var decorator = new FrameworkElementFactory(typeof(AdornerDecorator));
            decorator.AppendChild(panel);

            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, SystemColors.WindowBrush);
            border.AppendChild(decorator);
            return new ControlTemplate(typeof(Window)) { VisualTree = border };
        }
    }
}
