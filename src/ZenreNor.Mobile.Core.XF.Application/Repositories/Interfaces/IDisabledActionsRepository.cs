/*
 * An internal repository contract that gives a service caller whose result is a sequence of
 * ObjectModel.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.XF.Application.Repositories.Interfaces;

internal interface IDisabledActionsRepository : IRepository
{
	IServiceCaller<IEnumerable<ObjectModel>> GetDisabledActionsServiceCaller();
}
