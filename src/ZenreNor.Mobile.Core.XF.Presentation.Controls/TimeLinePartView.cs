/*
 * Places its content as a horizontal span on a 24-hour timeline for one day by setting the
 * content's left and right margins. CurrentDate picks the day. StartDateTime and Duration are each
 * turned into a fraction of that day, and the fractions are multiplied by the view's width. A
 * change to any of the four bindable properties, or to Width, recomputes the margins. Nothing is
 * done until the view has a width.
 */
using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
	public class TimeLinePartView : ContentView
	{
		/// <summary>
		/// Length of one day, used as the divisor that turns a time of day into a fraction from 0
		/// to 1.
		/// </summary>
		private static readonly TimeSpan EndTime = new TimeSpan(24, 0, 0);

		public static readonly BindableProperty CurrentDateProperty =
			BindableProperty.Create(
				nameof(CurrentDate),
				typeof(DateTime),
				typeof(TimeLinePartView),
				DateTime.Today, BindingMode.TwoWay,
				propertyChanged: (b, o, n) => ((TimeLinePartView) b).OnUpdated());

		public static readonly BindableProperty StartDateTimeProperty =
			BindableProperty.Create(
				nameof(StartDateTime),
				typeof(DateTime),
				typeof(TimeLinePartView),
				null, BindingMode.TwoWay,
				propertyChanged: (b, o, n) => ((TimeLinePartView) b).OnUpdated());

		public static readonly BindableProperty DurationProperty =
			BindableProperty.Create(
				nameof(Duration),
				typeof(DateTime),
				typeof(TimeLinePartView),
				null, BindingMode.TwoWay,
				propertyChanged: (b, o, n) => ((TimeLinePartView) b).OnUpdated());

		public static readonly BindableProperty ScaleWidthToContentProperty =
			BindableProperty.Create(
				nameof(ScaleWidthToContent),
				typeof(bool),
				typeof(TimeLinePartView),
				false,
				BindingMode.TwoWay,
				propertyChanged: (b, o, n) => ((TimeLinePartView) b).OnUpdated());

		public DateTime CurrentDate
		{
			get => (DateTime) GetValue(CurrentDateProperty);
			set => SetValue(CurrentDateProperty, value);
		}

		public DateTime StartDateTime
		{
			get => (DateTime) GetValue(StartDateTimeProperty);
			set => SetValue(StartDateTimeProperty, value);
		}

		public DateTime Duration
		{
			get => (DateTime) GetValue(DurationProperty);
			set => SetValue(DurationProperty, value);
		}

		public bool ScaleWidthToContent
		{
			get => (bool) GetValue(ScaleWidthToContentProperty);
			set => SetValue(ScaleWidthToContentProperty, value);
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			// Width changes on layout passes, so the margins follow resizing as well as property
			// changes.
			if (propertyName == WidthProperty.PropertyName)
				OnUpdated();
		}

		private void OnUpdated()
		{
			// Width is -1 until the view has been laid out, so no margin can be computed yet.
			if (Width == -1)
				return;

			double start = ConvertDateTimeToScale(StartDateTime);
			// Duration is scaled like a point in time, not a length: its fraction sets where the
			// right edge sits, measured from the left.
			double duration = ConvertDateTimeToScale(Duration);

			// With Width 400 and a start of 06:00 on CurrentDate, the fraction is 0.25 and the
			// left margin is 100.
			double leftMargin = Width * start;

			double rightMargin = 0;

			if (ScaleWidthToContent)
			{
				// The right margin stays 0, and Start alignment lets the content keep its own
				// width after the left offset.
				Content.HorizontalOptions = LayoutOptions.Start;
			}
			else
			{
				// A Duration of 18:00 gives 0.75, so the right margin is 400 × 0.25 = 100 and the
				// span is 200 wide.
				rightMargin = Width * (1 - duration);

				double width = Width - leftMargin - rightMargin;

				// A MinimumWidthRequest of 250 exceeds 200, so the right margin shrinks to 400 −
				// 100 − 250 = 50, which keeps that width.
				if (MinimumWidthRequest > width)
					rightMargin = Width - leftMargin - MinimumWidthRequest;

				Content.HorizontalOptions = LayoutOptions.Fill;
			}

			Content.Margin = new Thickness(leftMargin, 0, rightMargin, 0);
		}

		private double ConvertDateTimeToScale(DateTime dateTime)
		{
			// Times on CurrentDate map to their share of the day, for example 12:00 to 0.5. Later
			// days map to 1, the right edge, and earlier days map to 0, the left edge.
			if (dateTime.Date == CurrentDate.Date)
				return dateTime.TimeOfDay.Ticks / (double) EndTime.Ticks;
			if (dateTime.Date > CurrentDate.Date)
				return 1;

			return 0;
		}
	}
}
