/*
 * Shows a captured photo for acceptance: ShowAcceptPhoto routes by name to AcceptPhotoView with
 * the byte array and navigates forward without animation.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.XF.Application.ViewModels;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;

namespace ZenreNor.Mobile.Core.XF.Application.Controllers;

[DisableConfig]
internal class CameraController : ActionController
{
	public ShowViewResult<byte[]> ShowAcceptPhoto(byte[] photo) => new(Name + "/" + nameof(AcceptPhotoView), photo)
	{
		IsAnimated = false,
		Mode = ShowViewMode.NavigateForward
	};

	public ViewResult AcceptPhotoView(byte[] photo) => new ViewResult<IAcceptPhotoView>(() => new AcceptPhotoViewModel(photo));
}
