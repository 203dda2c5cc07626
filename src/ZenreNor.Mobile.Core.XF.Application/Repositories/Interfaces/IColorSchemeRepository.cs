/*
 * A repository contract that hands out a service caller whose result is a MobileColorScheme.
 */
using System.Security.Principal;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images.Models;

using ZenreNor.PlatformServices.Mobile.Contracts;

namespace ZenreNor.Mobile.Core.XF.Application.Repositories.Interfaces;

public interface IColorSchemeRepository : IRepository
{
	IServiceCaller<MobileColorScheme> ColorSchemeServiceCaller();
}
