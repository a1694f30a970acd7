/*
 * Keeps a PasswordBox's Password in sync with a bindable attached property. Setting Attach to true
 * subscribes to the box's PasswordChanged event, which copies each typed value into the attached
 * Password property. A change to the attached Password coming from the binding is written into the
 * box unless the private IsUpdating flag shows that the change started from the box itself. The
 * flag and the unsubscribe and resubscribe around each write keep the two directions from feeding
 * each other in a loop.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syvelin.Desktop.View.Helpers
{
    /// <summary>
    /// Comportamento para atribuir correctamente o valor da propriedade Passwor de uma PasswordBox à ViewModel.
    /// </summary>
    /// <example>
    /// <code>
    /// <PasswordBox
    ///    helpers:PasswordHelper.Attach="True"
    ///    helpers:PasswordHelper.Password="{Binding Path=Password, Mode=TwoWay, UpdateSourceTrigger=PropertyChanged}"/>
    /// </code>
    /// </example>
    public static class PasswordHelper
    {
        /// <summary>
        /// Defaults to an empty string. Every change, whether from the binding or from the box,
        /// goes through OnPasswordPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty =
           DependencyProperty.RegisterAttached(
               "Password", typeof(string), typeof(PasswordHelper),
               new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));

        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached(
                "Attach", typeof(bool), typeof(PasswordHelper), new PropertyMetadata(false, Attach));

        /// <summary>
        /// A per-box flag, set only inside PasswordChanged, that marks a change to the attached
        /// Password as started by the box itself.
        /// </summary>
        private static readonly DependencyProperty IsUpdatingProperty =
            DependencyProperty.RegisterAttached("IsUpdating", typeof(bool), typeof(PasswordHelper));

        public static void SetAttach(DependencyObject dp, bool value)
        {
            dp.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject dp)
        {
            return (bool)dp.GetValue(AttachProperty);
        }

        public static string GetPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject dp, string value)
        {
            dp.SetValue(PasswordProperty, value);
        }

        private static bool GetIsUpdating(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsUpdatingProperty);
        }

        private static void SetIsUpdating(DependencyObject dp, bool value)
        {
            dp.SetValue(IsUpdatingProperty, value);
        }

        private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            // The handler is removed before Password is assigned, so the assignment cannot
            // re-enter PasswordChanged. It is added back afterwards.
            passwordBox.PasswordChanged -= PasswordChanged;

            // When the change came from the box, the box already holds this value, so it is not
            // written back.
            if (!(bool)GetIsUpdating(passwordBox))
            {
                passwordBox.Password = (string)e.NewValue;
            }

            passwordBox.PasswordChanged += PasswordChanged;
        }

        private static void Attach(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;

            if (passwordBox == null)
            {
                return;
            }

            // The handler is removed when the old value was true and added when the new value is
            // true, so switching Attach on and off never leaves two subscriptions.
            if ((bool)e.OldValue)
            {
                passwordBox.PasswordChanged -= PasswordChanged;
            }

            if ((bool)e.NewValue)
            {
                passwordBox.PasswordChanged += PasswordChanged;
            }
        }

        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            // Example: the user types a character, the flag becomes true, SetPassword triggers
            // OnPasswordPropertyChanged, which skips the write-back, and then the flag is reset to
            // false.
            SetIsUpdating(passwordBox, true);
            SetPassword(passwordBox, passwordBox.Password);
            SetIsUpdating(passwordBox, false);
        }
    }
}
