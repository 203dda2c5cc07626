/*
 * A toast view that slides up into place when shown and slides back down when hidden. A private
 * bindable State drives it, and its change callback runs the animations. ExecuteToastAsync picks a
 * text color from application resources by toast type, trims long text and shows the toast. For a
 * non-zero duration it then waits and hides the toast, unless a later call has cancelled the
 * shared token source in the meantime. Tapping the view hides it at once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    public sealed class ToastView : TemplatedView
    {
        /// <summary>
        /// The two animation names let each direction abort the other before it starts.
        /// </summary>
        private const string ShowAnimationName = "ShowAnimationName";
        private const string HideAnimationName = "HideAnimationName";
        /// <summary>
        /// Longer text is cut to 250 characters and "..." is appended, so shown text is at most 253
        /// characters long.
        /// </summary>
        private const int MaxCharacters = 250;

        /// <summary>
        /// Shared across calls: each ExecuteToastAsync cancels the previous call's source, so an
        /// older delay cannot hide a newer toast.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// A read-only key, so only this class can set Text; callers go through ExecuteToastAsync.
        /// </summary>
        private static readonly BindablePropertyKey TextPropertyKey = BindableProperty.CreateReadOnly(
            nameof(Text), typeof(string),
            typeof(ToastView), null);

        /// <summary>
        /// The <see cref="BindableProperty"/> instance used for the <see cref="Text"/> property.
        /// </summary>
        public static readonly BindableProperty TextProperty = TextPropertyKey.BindableProperty;

        private static readonly BindablePropertyKey TextColorPropertyKey = BindableProperty.CreateReadOnly(
            nameof(TextColor), typeof(Color),
            typeof(ToastView), Color.Black);

        /// <summary>
        /// The <see cref="BindableProperty"/> instance used for the <see cref="TextColor"/> property.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = TextColorPropertyKey.BindableProperty;

        /// <summary>
        /// The callback fires only when the value actually changes, so setting Hidden while already
        /// Hidden starts no animation.
        /// </summary>
        private static readonly BindableProperty StateProperty = BindableProperty.Create(
            nameof(State), typeof(ToastState),
            typeof(ToastView), ToastState.Hidden,
            propertyChanged: (b, o, n) => ((ToastView)b).OnStateChanged());

        #region Constructor
        public ToastView()
        {
            // Starts invisible to match the default Hidden state.
            IsVisible = false;

            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(obj =>
                {
                    State = ToastState.Hidden;
                })
            });
        }
        #endregion Constructor

        #region Properties
        public string Text
        {
            get => (string)GetValue(TextProperty);
            private set => SetValue(TextPropertyKey, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            private set => SetValue(TextColorPropertyKey, value);
        }

        private ToastState State
        {
            get => (ToastState)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }
        #endregion Properties

        #region Methods
        private void OnStateChanged()
        {
            if (State == ToastState.Visible)
            {
                IsVisible = true;

                // Stops a running hide so both animations do not write TranslationY at once.
                this.AbortAnimation(HideAnimationName);

                // Slides from the view's measured minimum height down to 0, over 250 ms with 16 ms
                // frames.
                var animation = new Animation(input => TranslationY = input, this.OnMeasure(Width, double.MaxValue).Minimum.Height, 0, Easing.CubicOut);

                animation.Commit(this, ShowAnimationName, 16, 250);
            }
            else
            {
                this.AbortAnimation(ShowAnimationName);

                var animation = new Animation(input => TranslationY = input, 0, Height, Easing.CubicOut);

                // When a new show aborts this hide, isCancelled is true, so the view is left
                // visible.
                animation.Commit(this, HideAnimationName, 16, 250, null, (finalValue, isCancelled) =>
                {
                    if (!isCancelled)
                    {
                        IsVisible = false;
                    }
                });
            }
        }

        public async Task ExecuteToastAsync(string text, ToastType type, int duration)
        {
            // Cancels the pending delay of an earlier call before this one takes over.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
            var token = _cancellationTokenSource.Token;

            // Blank text just hides the toast; the token has already been replaced, so no older
            // delay fires afterwards.
            if (string.IsNullOrWhiteSpace(text))
            {
                State = ToastState.Hidden;
                return;
            }

            switch (type)
            {
                case ToastType.Warning:
                    // Each key must be present in the application resources and hold a Color for
                    // this cast to work.
                    TextColor = (Color)Xamarin.Forms.Application.Current.Resources["LabelWarningMessageTextColor"];
                    break;
                case ToastType.Error:
                    TextColor = (Color)Xamarin.Forms.Application.Current.Resources["LabelErrorMessageForegroundBrush"];
                    break;
                case ToastType.Accessibility:
                    TextColor = (Color)Xamarin.Forms.Application.Current.Resources["LabelTintForegroundBrush"];
                    break;
                case ToastType.Info:
                default:
                    TextColor = (Color)Xamarin.Forms.Application.Current.Resources["LabelForegroundBrush"];
                    break;
            }

            if (text?.Length > MaxCharacters)
            {
                text = text.Substring(0, MaxCharacters) + "...";
            }

            Text = text;
            State = ToastState.Visible;

            // Duration is in milliseconds; 0 keeps the toast until it is tapped or replaced.
            if (duration != 0 && State == ToastState.Visible)
            {
                // When the token is cancelled, the delay ends as canceled, and the continuation
                // returns early. Awaiting the continuation therefore does not throw.
                await Task.Delay(duration, token)
                          .ContinueWith(tsk =>
                          {
                              // If our tsk is cancelled, it means a new toast came in and we don't want to hide it
                              if (tsk.IsCanceled)
                              {
                                  return;
                              }

                              // The continuation may run off the UI thread, so the hide is posted
                              // to the main thread. The token is checked again there, because a
                              // new toast may have started before the post ran.
                              Device.BeginInvokeOnMainThread(() =>
                              {
                                  if (!token.IsCancellationRequested)
                                  {
                                      State = ToastState.Hidden;
                                  }
                              });
                          });
            }
        }
        #endregion Methods

        private enum ToastState
        {
            Visible,
            Hidden,
        }
    }
}
