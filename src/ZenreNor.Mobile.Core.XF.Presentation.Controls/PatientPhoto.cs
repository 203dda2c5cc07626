/*
 * Shows one patient's photo, building the view's Content from the first source available: the
 * bound Image bytes, a Field that names or holds an image value, an ImageSource, or a per-patient
 * holder that fetches the photo through the repository. Static state is shared by every instance
 * under _syncRoot: the broadcast delegate, the per-patient local flag and the list of holders.
 * Setting Image caches the bytes through the image service. When that finishes, the patient's flag
 * is set to false and every instance showing the same patient rebuilds from the holder.
 * Cancellation tokens let only the most recent load replace Content.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using System.Linq;
using System.Threading;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
	public class PatientPhoto : ContentView
	{
		/// <summary>
		/// Each constructed instance adds its UpdatePatientPhoto to this static multicast delegate.
		/// The only shown removal is of a handler that throws during a broadcast.
		/// </summary>
		private delegate void PatientPhotoUpdatedDelegate(string patientId);

		private static PatientPhotoUpdatedDelegate _onPatientPhotoUpdated;

		/// <summary>
		/// A change to Image starts caching and a broadcast rather than setting Content directly.
		/// </summary>
		public static readonly BindableProperty ImageProperty = BindableProperty.Create("Image", typeof(byte[]), typeof(PatientPhoto), null, BindingMode.OneWay, null, delegate(BindableObject b, object o, object n)
		{
			((PatientPhoto)b).PatientPhotoUpdated();
		}, null, null, null);

		// set field as string and already as OMF for backwards compatibility
		public static readonly BindableProperty FieldProperty = BindableProperty.Create("Field", typeof(object), typeof(PatientPhoto), "PatientPhoto", BindingMode.OneWay, null, delegate(BindableObject b, object o, object n)
		{
			((PatientPhoto)b).SetPatientPhotoHolder();
		}, null, delegate(BindableObject b, object v)
		{
			// Coercion runs before the change callback, so SetPatientPhotoHolder always sees the
			// stripped string.
			return ((PatientPhoto)b).CoerceFieldValue(v);
		}, null);

		/// <summary>
		/// Replacing the dossier rebuilds the content for the new patient.
		/// </summary>
		public static readonly BindableProperty PatientDossierProperty = BindableProperty.Create("PatientDossier", typeof(IPatientDossier), typeof(PatientPhoto), null, BindingMode.OneWay, null, delegate(BindableObject b, object o, object n)
		{
			((PatientPhoto)b).SetPatientPhotoHolder();
		}, null, null, null);

		//let's just keep a static dictionary that holds true until the image cache is done, then this changes to false for the corresponding patient
		private static Dictionary<string, bool> _useLocalImageForPatient = new Dictionary<string, bool>();

		/// <summary>
		/// Holds one entry per patient number, matched case-insensitively. Because the list is
		/// static, a photo cached in a holder serves every view of that patient.
		/// </summary>
		private static readonly ICollection<PatientPhotoHolder> _patientPhotoHolders = new List<PatientPhotoHolder>();

		private static readonly object _syncRoot = new object();

		/// <summary>
		/// Replaced on each rebuild; cancelling it makes stale loads skip SetImageSource.
		/// </summary>
		private CancellationTokenSource _contentCancellationTokenSource;

		private CancellationTokenSource _cacheCancellationTokenSource;

		public PatientPhoto()
		{
			// At construction the properties still hold their defaults. With no dossier,
			// UseLocalImageForPatient returns true and Image is null. Field is the string
			// "PatientPhoto", but the null dossier is not an ObjectModel, so the result is
			// SetImageSource(null).
			SetPatientPhotoHolder();

			lock (_syncRoot)
			{
				_onPatientPhotoUpdated += UpdatePatientPhoto;
			}
		}

		public byte[] Image
		{
			get => (byte[])GetValue(ImageProperty);
			set => SetValue(ImageProperty, value);
		}

		public object Field
		{
			get => GetValue(FieldProperty);
			set => SetValue(FieldProperty, value);
		}

		/// <summary>
		/// "[Photo]" becomes "Photo" and "[" becomes "". Values that are not strings pass through
		/// unchanged.
		/// </summary>
		private object CoerceFieldValue(object value)
		{
			if (value is string svalue)
			{
				if (svalue.StartsWith("["))
				{
					svalue = svalue.Remove(0, 1);
				}

				if (svalue.EndsWith("]"))
				{
					svalue = svalue.Remove(svalue.Length - 1);
				}

				return svalue;
			}

			return value;
		}

		public IPatientDossier PatientDossier
		{
			get => (IPatientDossier)GetValue(PatientDossierProperty);
			set => SetValue(PatientDossierProperty, value);
		}

		private void PatientPhotoUpdated()
		{
			// Without a dossier id, an Image change does nothing at all.
			string patientId = PatientDossier?.Id;

			if (string.IsNullOrWhiteSpace(patientId))
			{
				return;
			}

			// Cancels both the previous cache run and any pending content load, so neither can
			// finish after this newer Image.
			_cacheCancellationTokenSource?.Cancel();
			_contentCancellationTokenSource?.Cancel();

			_cacheCancellationTokenSource = new CancellationTokenSource();

			var token = _cacheCancellationTokenSource.Token;

			var hixImageValue = new HiXImageValue(this.Image);
			Task.Run(async() =>
				await ServiceLocator.Default.GetService<IImageService>()
					.GetAndCacheImageAsync(hixImageValue, new ImageOptions(), true, token))
			.ContinueWith( tsk =>
			{
				// The continuation runs off the UI thread. Cancellation is ignored and a fault is
				// only logged. Only completion, or any other status, flips the patient's flag and
				// notifies the other instances.
				switch (tsk.Status)
				{
					case TaskStatus.Canceled:
						break;
					case TaskStatus.Faulted:
						LogService?.LogException(tsk.Exception); break;
					case TaskStatus.RanToCompletion:
					default:
						lock (_syncRoot)
						{
							// After this, UseLocalImageForPatient returns false for the patient.
							// Rebuilds then skip Image and Field and call the holder with
							// useLocalImage false, which makes it fetch again.
							_useLocalImageForPatient[patientId] = false;
						}
						// Each handler runs on its own, so one that throws is removed without
						// stopping the rest.
						foreach (PatientPhotoUpdatedDelegate photoUpdatedDelegate in _onPatientPhotoUpdated.GetInvocationList())
						{
							try
							{
								photoUpdatedDelegate(patientId);
							}
							catch
							{
								lock (_syncRoot)
								{
									_onPatientPhotoUpdated -= photoUpdatedDelegate;
								}
							}
						}
						break;
				}
			});
		}

		private void UpdatePatientPhoto(string patientId)
		{
			// Only instances bound to the same patient id rebuild.
			if (PatientDossier != null && PatientDossier.Id != null && PatientDossier.Id == patientId)
			{
				SetPatientPhotoHolder();
			}
		}

		/// <summary>
		/// The first query for a patient id stores and returns true, and later queries return the
		/// stored value. With no dossier or id it returns true and stores nothing.
		/// </summary>
		private bool UseLocalImageForPatient()
		{
			if (PatientDossier != null && PatientDossier.Id != null)
			{
				lock (_syncRoot)
				{
					if (_useLocalImageForPatient.ContainsKey(PatientDossier.Id))
					{
						return _useLocalImageForPatient[PatientDossier.Id];
					}
					_useLocalImageForPatient[PatientDossier.Id] = true;
					return true;
				}
			}

			return true; //still the first time in that case so true
		}

		private void SetPatientPhotoHolder()
		{
			_contentCancellationTokenSource?.Cancel();
			_contentCancellationTokenSource = new CancellationTokenSource();
			var token = _contentCancellationTokenSource.Token;

			HiXImageValue hixImageValue = null;
			var useLocalImage = UseLocalImageForPatient();

			if (useLocalImage)
			{
				// When the image is local, non-empty Image bytes win over Field.
				if (Image != null && Image.Length > 0)
				{
					hixImageValue = new HiXImageValue(this.Image);
				}
				else
				{
					var field = Field;
					switch (field)
					{
						//Check if the field generated a string
						case string svalue:
						// A string Field is used as a key into the dossier only when the dossier
						// is an ObjectModel. Otherwise hixImageValue stays null and the holder
						// path runs.
						if (this.PatientDossier is ObjectModel objectModel)
							{
								hixImageValue = objectModel[svalue].Value as HiXImageValue;
							}
							break;
						case IObjectModelField objectModelField:
							//Check if the field has an object model field bound
							hixImageValue = objectModelField.Value as HiXImageValue;
							break;
						case ImageSource imsrc:
							//Fallback, just set the included image source.
							SetImageSource(imsrc, token);
							// An ImageSource is shown as is, and the holder is never used.
							return;
					}

				}
			}
			if (hixImageValue != null)
			{
				//Has HiXImageValue, so subsequently, it either contains a preloaded image as byte[],
				//or it loads an image that should be put in the cache.
				if (hixImageValue.IsKeyOnly)
				{
					Task.Run(async () =>
					{
						var imageValue = await ServiceLocator.Default.GetService<IImageService>().GetImageAsync(hixImageValue);
						SetImageSource(Xamarin.Forms.ImageSource.FromStream(() => new System.IO.MemoryStream(imageValue.Data)), token);
					})
					.ContinueWith(tsk =>
					{
						if (tsk.IsFaulted)
						{
							SetImageSource(null, token);
							LogService?.LogException(tsk.Exception);
						}

					});
				}
				else
				{
					SetImageSource(ImageSource.FromStream(() => new System.IO.MemoryStream(hixImageValue.Data)), token);
				}
				return;
			}

			var patientDossier = PatientDossier;
			if(patientDossier != null && !string.IsNullOrWhiteSpace(patientDossier.Id))
			{
				var patientNumberFromPhoto = patientDossier.Id;
				PatientPhotoHolder patientPhotoHolder;
				lock (_syncRoot)
				{
					// Lookup and creation happen together under the lock, so concurrent views of
					// one patient share a single holder.
					patientPhotoHolder = _patientPhotoHolders.FirstOrDefault(holder =>
						holder.PatientNumber.Equals(patientNumberFromPhoto, StringComparison.OrdinalIgnoreCase));
					if (patientPhotoHolder == null)
					{
						patientPhotoHolder = PatientPhotoHolder.CreateFromPatientNumber(patientNumberFromPhoto);
						_patientPhotoHolders.Add(patientPhotoHolder);
					}
				}
				Task.Run(async () =>
				{
					// The holder returns its cached bytes only while useLocalImage is true.
					var imageBytes = await patientPhotoHolder.ObtainPatientPhotoAsync(useLocalImage);
					SetImageSource(ImageSource.FromStream(() => new System.IO.MemoryStream(imageBytes)), token);
				})
				.ContinueWith(tsk =>
				{
					if (tsk.IsFaulted)
					{
						SetImageSource(null, token);
						LogService?.LogException(tsk.Exception);
					}

				});
			}
			else
			{
				// Without a dossier id there is nothing to fetch, so the placeholder view is
				// shown.
				SetImageSource(null, token);
			}

		}

		/// <summary>
		/// Resolved on each use and may be null, hence every call is made through ?.
		/// </summary>
		private ILogService LogService => ServiceLocator.Default.GetOptionalService<ILogService>();

		private void SetImageSource(ImageSource imageSource, CancellationToken token)
		{
			// The token is checked on the calling thread before dispatch, not inside the
			// main-thread callback.
			if (token.IsCancellationRequested)
			{
				return;
			}

			// The cast requires the application resource "Placeholder" to be an
			// OnPlatform<FileImageSource>.
			var placeholder = (OnPlatform<FileImageSource>)Xamarin.Forms.Application.Current.Resources["Placeholder"];

			Device.BeginInvokeOnMainThread(() =>
			{
				View content;
				// CachedImage shows the placeholder only while loading. On UWP the plain Image
				// shows the placeholder in place of a null source.
				if (Device.RuntimePlatform != Device.UWP)
				{
					content = new FFImageLoading.Forms.CachedImage
					{
						Aspect = Aspect.AspectFit,
						Source = imageSource,
						LoadingPlaceholder = placeholder
					};
				}
				else
				{
					content = new Image
					{
						Aspect = Aspect.AspectFit,
						Source = imageSource ?? placeholder
					};
				}

				Content = content;
			});
		}

		private class PatientPhotoHolder
		{
			public string PatientNumber { get; private set; }

			private byte[] _photoByteArray;

			private PatientPhotoHolder() { }

			/// <summary>
			/// Rejects blank numbers, so every holder carries a usable PatientNumber.
			/// </summary>
			public static PatientPhotoHolder CreateFromPatientNumber(string patientNumber)
			{
				if (string.IsNullOrWhiteSpace(patientNumber))
				{
					throw new ArgumentException("A patient photo created with patientNumber requires an patientNumber", nameof(patientNumber));
				}

				return new PatientPhotoHolder { PatientNumber = patientNumber };
			}

			public async Task<byte[]> ObtainPatientPhotoAsync(bool useLocalImage)
			{
				// The fallback image is awaited before any other check, so its lookup runs even
				// when cached bytes are returned.
				var noPatientAccessImage =
					await
						ServiceLocator.Default.GetService<IImageService>()
							.GetImageFromGuidAsync("{E84DF9BB-E2AF-4E7A-979D-50487725643D}", true);

				if (_photoByteArray != null && useLocalImage)
				{
					return _photoByteArray;
				}

				if(string.IsNullOrWhiteSpace(this.PatientNumber))
				{
					return noPatientAccessImage?.Data;
				}

				var patientPhotoServicecaller =
					((IPatientPhotoRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IImageRepository>())
					.GetPatientPhotoByViewServiceCallDefinition();

				try
				{
					// Audit

					var patientContext = new ServiceCallContext();
					// The patient id is set and the context sealed before it is attached to the
					// call and executed.
					await patientContext.SetPatientIdAsync(this.PatientNumber);

					patientContext.Seal();

					patientPhotoServicecaller.Context = patientContext;
					// End Audit

					var hixImageValue = (await patientPhotoServicecaller.ExecuteAsync()).Result?.PatientPhoto;

					// A call that returns no photo yields the fallback image, and nothing is
					// cached.
					if (hixImageValue == null)
					{
						return noPatientAccessImage?.Data;
					}

					// Key-only results are resolved through the image service. The cached bytes
					// can be null if that lookup returns nothing.
					_photoByteArray = hixImageValue.IsKeyOnly ? (await ServiceLocator.Default.GetService<IImageService>().GetImageAsync(hixImageValue))?.Data : hixImageValue.Data;

					return _photoByteArray;
				}
				catch
				{
					// Any exception during the call yields the fallback bytes, which may be null.
					return noPatientAccessImage?.Data; //return it anyway or something
				}
			}


		}
	}
}
