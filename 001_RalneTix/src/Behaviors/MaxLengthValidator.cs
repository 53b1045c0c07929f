/*
 * Behavior that cuts an Entry's text to MaxLength characters whenever it grows longer. It
 * subscribes to TextChanged when attached and unsubscribes when detached. Setting Text inside the
 * handler raises TextChanged again, but the shortened text no longer exceeds the limit, so the
 * cycle stops there.
 */
using Xamarin.Forms;

namespace RalneTix.Behaviors
{
    public class MaxLengthValidator : Behavior<Entry>
    {
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        private void BindableTextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue.Length > 0)
            {
                if (e.NewTextValue.Length > this.MaxLength)
                {
                    ((Entry)sender).Text = e.NewTextValue.Substring(0, this.MaxLength);
                }
            }
        }
        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += BindableTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= BindableTextChanged;
        }

        /// <summary>
        /// Defaults to 0, so until MaxLength is set any non-empty text is cut to an empty string.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create("MaxLength", typeof(int), typeof(MaxLengthValidator), 0, BindingMode.TwoWay);
    }
}
