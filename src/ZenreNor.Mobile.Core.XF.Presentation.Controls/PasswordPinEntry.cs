/*
 * A PIN input control that draws PinLength outlined boxes and shows typed digits as filled
 * circles. The real text lives in a near-invisible numeric password Entry, two-way bound to Text,
 * so keystrokes flow into Text and then into OnTextChanged. Box updates run one at a time under a
 * semaphore. Reaching full length unfocuses the Entry and runs Command. Clearing a full PIN shakes
 * the control unless IsRegisterPin is set. OnParentSet must run first, because it builds the Entry
 * bindings and the box list that every handler indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
  public sealed class PasswordPinEntry : ContentView
  {
    #region Binded Properties

    /// <summary>
    /// Read as the Entry's MaxLength and as the box count when OnParentSet runs. The update loop
    /// also reads it.
    /// </summary>
    public static readonly BindableProperty PinLengthProperty =
      BindableProperty.Create(nameof(PinLength), typeof(int), typeof(PasswordPinEntry), 5);

    public static readonly BindableProperty IsRegisterPinProperty =
      BindableProperty.Create(nameof(IsRegisterPin), typeof(bool), typeof(PasswordPinEntry), false);

    public static readonly BindableProperty DisallowFocusProperty =
      BindableProperty.Create(nameof(DisallowFocus), typeof(bool), typeof(PasswordPinEntry), false, propertyChanged: (b, o, n) => ((PasswordPinEntry)b).OnDisallowFocusChanged((bool)o, (bool)n));

    public static readonly BindableProperty TextProperty =
      BindableProperty.Create(nameof(Text), typeof(string), typeof(PasswordPinEntry), propertyChanged: (b, o, n) => ((PasswordPinEntry)b).OnTextChanged((string)o, (string)n));

    public static readonly BindableProperty BoxesSizeProperty =
      BindableProperty.Create(nameof(BoxesSize), typeof(double), typeof(PasswordPinEntry), 20d);

    public static readonly BindableProperty OffsetProperty =
      BindableProperty.Create(nameof(Offset), typeof(double), typeof(PasswordPinEntry), 20d);

    public static readonly BindableProperty BackgroundProperty =
      BindableProperty.Create(nameof(Background), typeof(Color), typeof(PasswordPinEntry), Color.White);

    public static readonly BindableProperty FocusedBoxColorProperty =
      BindableProperty.Create(nameof(FocusedBoxColor), typeof(Color), typeof(PasswordPinEntry), Color.Black);

    public static readonly BindableProperty UnFocusedBoxColorProperty =
      BindableProperty.Create(nameof(UnFocusedBoxColor), typeof(Color), typeof(PasswordPinEntry), Color.White);

    public static readonly BindableProperty CommandProperty =
      BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(PasswordPinEntry));

    public int PinLength
    {
      get => (int)GetValue(PinLengthProperty);
      set => SetValue(PinLengthProperty, value);
    }

    public bool IsRegisterPin
    {
      get => (bool)GetValue(IsRegisterPinProperty);
      set => SetValue(IsRegisterPinProperty, value);
    }

    public bool DisallowFocus
    {
      get => (bool)GetValue(DisallowFocusProperty);
      set => SetValue(DisallowFocusProperty, value);
    }

    /// <summary>
    /// Turning DisallowFocus off refocuses the hidden Entry at once. Turning it on only stops the
    /// Unfocused handler from pulling focus back.
    /// </summary>
    private void OnDisallowFocusChanged(
      bool oldValue,
      bool newValue)
    {
      if (!newValue)
      {
        pinEntry.Focus();
      }
    }

    public string Text
    {
      get => (string)GetValue(TextProperty);
      set => SetValue(TextProperty, value);
    }

    private async void OnTextChanged(
      string oldText,
      string newText)
    {

      // Stops any pending pop animation on the circle for the old last digit; for example, old
      // text "12" cancels circle 1.
      if (oldText?.Length > 0)
      {
        boxAndCirclePairList[oldText.Length - 1].Circle.CancelAnimations();
      }

      // When the Entry is unfocused, focusing it raises Focused, whose handler runs the update
      // without taking the semaphore.
      if (pinEntry.IsFocused)
      {
        // The count of one makes overlapping async updates wait, so currentTextLength is read and
        // written by one update at a time.
        await semaphore.WaitAsync();
        try
        {
          await UpdateBoxesAndCirclesAsync();
        }
        finally
        {
          semaphore.Release();
        }
      }
      else
      {
        pinEntry.Focus();
      }

    }

    public double BoxesSize
    {
      get => (double)GetValue(BoxesSizeProperty);
      set => SetValue(BoxesSizeProperty, value);
    }

    public double Offset
    {
      get => (double)GetValue(OffsetProperty);
      set => SetValue(OffsetProperty, value);
    }
    public Color Background
    {
      get => (Color)GetValue(BackgroundProperty);
      set => SetValue(BackgroundProperty, value);
    }
    public Color FocusedBoxColor
    {
      get => (Color)GetValue(FocusedBoxColorProperty);
      set => SetValue(FocusedBoxColorProperty, value);
    }
    public Color UnFocusedBoxColor
    {
      get => (Color)GetValue(UnFocusedBoxColorProperty);
      set => SetValue(UnFocusedBoxColorProperty, value);
    }
    public ICommand Command
    {
      get => (ICommand)GetValue(CommandProperty);
      set => SetValue(CommandProperty, value);
    }

    #endregion

    /// <summary>
    /// The box is the empty outline and the circle is the fill; both sit in the same grid cell, and
    /// the circle's Scale shows whether that digit is typed.
    /// </summary>
    private class BoxAndCirclePair
    {
      public BoxAndCirclePair(
        Frame box,
        Frame circle)
      {
        Box = box;
        Circle = circle;
      }

      public Frame Box { get; }

      public Frame Circle { get; }
    }

    private Grid grid;
    /// <summary>
    /// Length seen by the last update, used to spot growth and the full-to-empty transition.
    /// </summary>
    private int currentTextLength;
    /// <summary>
    /// The Entry is scaled to almost nothing and fully transparent, yet it can still take focus and
    /// keyboard input.
    /// </summary>
    private readonly Entry pinEntry = new Entry{HeightRequest = 0,WidthRequest = 0, Scale = 0.01, Opacity = 0, Keyboard = Keyboard.Numeric, IsPassword = true};
    private readonly SemaphoreSlim semaphore;
    private List<BoxAndCirclePair> boxAndCirclePairList;
    private bool eventsSubscribed;

    public PasswordPinEntry() => semaphore = new SemaphoreSlim(1);

    /// <summary>
    /// OnParentSet can run again on each new parent. The flag keeps the tap recognizer and Entry
    /// events from being added twice, but the binding and the boxes are rebuilt every time.
    /// </summary>
    protected override void OnParentSet()
    {
      base.OnParentSet();
      if (!eventsSubscribed)
      {
        AddTapEvent(this);
      }
      ConfigEntry();
      CreateBoxes();
    }

    private void CreateBoxes()
    {
      // ColumnSpacing is set to BoxesSize, so the gap between boxes equals one box width.
      grid = new Grid
      {
        HorizontalOptions = LayoutOptions.Center,
        ColumnSpacing = BoxesSize,
        RowDefinitions =
        {
          new RowDefinition{Height = GridLength.Auto}
        },
        ColumnDefinitions = { }
      };

      boxAndCirclePairList = new List<BoxAndCirclePair>();

      for(var i = 0; i < PinLength; i++)
      {
        var box = new Frame
        {
          HeightRequest = BoxesSize,
          WidthRequest = BoxesSize,
          CornerRadius = Convert.ToInt16(BoxesSize / 2),
          Padding = 0,
          BackgroundColor = Color.Transparent,
          HorizontalOptions = LayoutOptions.Center,
          VerticalOptions = LayoutOptions.Center,
          HasShadow = false,
          BorderColor = UnFocusedBoxColor
        };
        var circle = new Frame
        {
          HeightRequest = BoxesSize,
          WidthRequest = BoxesSize,
          CornerRadius = Convert.ToInt16(BoxesSize / 2),
          BackgroundColor = FocusedBoxColor,
          Scale = 0,
          Padding = 0,
          HorizontalOptions = LayoutOptions.Center,
          VerticalOptions = LayoutOptions.Center,
          HasShadow = false,
          BorderColor = Color.Transparent
        };

        grid.ColumnDefinitions.Add(new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)});
        grid.Children.Add(box, i, 0);
        grid.Children.Add(circle, i, 0);

        boxAndCirclePairList.Add(new BoxAndCirclePair(box, circle));
      }

      // Added last, so it sits above the first box in cell 0.
      grid.Children.Add(pinEntry,0,0);
      Content = grid;
    }

    private async Task UpdateBoxesAndCirclesAsync()
    {
      var previousTextLength = currentTextLength;
      currentTextLength = Text?.Length ?? 0;

      // With PinLength 5 and Text "123", circles 0 to 2 get scale 1 and circles 3 and 4 get scale
      // 0.
      for(var i = 0; i < PinLength; i++)
      {
        boxAndCirclePairList[i].Circle.Scale = i < currentTextLength ? 1 : 0;
      }

      // Only the circle at the old length pops. For "12" becoming "123", circle 2 drops to 0,
      // grows to 0.5 over 80 ms, then jumps to 1.
      if(currentTextLength > previousTextLength)
      {
        boxAndCirclePairList[previousTextLength].Circle.Scale = 0;
        await boxAndCirclePairList[previousTextLength].Circle.ScaleTo(0.5, 80, Easing.CubicInOut);
        boxAndCirclePairList[previousTextLength].Circle.Scale = 1;
      }
      // Unfocus comes before Command, and the Unfocused handler leaves focus away because the PIN
      // is now complete. Command receives a null parameter.
      if(ShouldCheckValidity())
      {
        pinEntry.Unfocus();
        Command?.Execute(null);
      }

      // A drop from full length straight to empty triggers the shake, unless IsRegisterPin is set.
      if(previousTextLength == PinLength && currentTextLength == 0 && !IsRegisterPin)
      {
        await AnimateAsync();
      }
    }

    private void AddTapEvent(ContentView view)
    {
      var tapGestureRecognizer = new TapGestureRecognizer{Command = new Command<object>(obj => pinEntry.Focus())};
      view.GestureRecognizers.Add(tapGestureRecognizer);
    }

    /// <summary>
    /// Whitespace-only text of full length does not count as complete.
    /// </summary>
    private bool ShouldCheckValidity() => currentTextLength == PinLength && !string.IsNullOrWhiteSpace(Text);

    private void ConfigEntry()
    {
      pinEntry.MaxLength = PinLength;
      pinEntry.HasFocusOnStart = true;
      // Two-way binding: Entry edits set Text, which calls OnTextChanged, and setting Text from
      // outside fills the Entry.
      pinEntry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));

      pinEntry.TranslationY = Offset;

      if (eventsSubscribed)
      {
        return;
      }
      eventsSubscribed = true;

      pinEntry.TextChanged += OnEntryTextChanged;

      // Runs an update without the semaphore whenever the Entry gains focus, including the refocus
      // done by OnTextChanged.
      pinEntry.Focused += async (sender, e) => await UpdateBoxesAndCirclesAsync();

      // Keeps the keyboard up by refocusing, unless the PIN is complete or DisallowFocus is set.
      pinEntry.Unfocused += (sender, e) =>
                            {
                              if(!ShouldCheckValidity() && !DisallowFocus)
                              {
                                pinEntry.Focus();
                              }
                            };
    }

    private Task AnimateAsync()
    {
      pinEntry.AbortAnimation("shake");
      // sin(4π·t) completes two full swings over the 250 ms run, at up to 6 units each way. It
      // moves the whole control, not the Entry, and the finish callback sets TranslationX back to
      // 0.
      pinEntry.Animate("shake", arg =>
      {
        var offset = Math.Sin(4 * Math.PI * arg);
        TranslationX = 6 * offset;
      },64, 250, Easing.Linear, (arg1, arg2) => TranslationX = 0);

      // Returns at once, so an await on this method does not wait for the shake to end.
      return Task.CompletedTask;
    }

    private void OnEntryTextChanged(
      object sender,
      TextChangedEventArgs args)
    {
      if (!string.IsNullOrWhiteSpace(args.NewTextValue))
      {
        // Any non-digit drops the last character, for example "12a" becomes "12". Setting Text
        // raises TextChanged again with the trimmed value.
        var isDigit = args.NewTextValue.ToCharArray().All(char.IsDigit);
        ((Entry)sender).Text = isDigit ? args.NewTextValue : args.NewTextValue.Remove(args.NewTextValue.Length - 1);
      }
    }
  }
}
