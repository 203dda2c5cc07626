/*
 * Shows the image stored under a GUID key on the attached button. Each time ImageKey changes, the
 * image is fetched through the image service, and the result is assigned unless the behavior was
 * detached meanwhile.
 */
using System;
using System.IO;
using System.Threading;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Behaviours
{
	public class HiXImageKeyToImageSourceButtonBehaviour : CustomBehavior<Button>
	{
		public static readonly BindableProperty ImageKeyProperty =
			BindableProperty.Create(nameof(ImageKey), typeof(string), typeof(HiXImageKeyToImageSourceButtonBehaviour), null, BindingMode.TwoWay, propertyChanged: (b, o, v) => ((HiXImageKeyToImageSourceButtonBehaviour) b).ImageKeyChanged());

		private const string _guidFormat = "B";

		public string ImageKey
		{
			get => (string)GetValue(ImageKeyProperty);
			set => SetValue(ImageKeyProperty, value);
		}

		private void ImageKeyChanged()
		{
			// A null key or any text that is not a GUID returns here and leaves the current image
			// unchanged.
			if (!Guid.TryParse(ImageKey, out var imageKey))
			{
				return;
			}

			ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(async () =>
			{
				// The "B" format writes the GUID in braces, so every accepted spelling of the same
				// GUID gives one lookup key.
				ImageValue imageValue = await ServiceLocator.Default.GetService<IImageService>().GetImageFromGuidAsync(imageKey.ToString(_guidFormat), CancellationToken.None);
				// The await may finish after detach, which nulls AssociatedObject, so the result
				// is then dropped.
				if (AssociatedObject == null)
				{
					return;
				}
				// The factory opens a new stream over the loaded bytes each time the source is
				// read.
				AssociatedObject.ImageSource = ImageSource.FromStream(() => new MemoryStream(imageValue.Data));
			});
		}
	}
}
