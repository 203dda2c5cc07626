using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.Models
{
	/// <summary>
	/// A form filled in for a registration (MDC_ANSWERSET), with the answer set that holds the
	/// answers.
	/// </summary>
	public class MdcRegistrationAnswerSet : ObjectModel
	{
		/// <summary>
		/// Wraps the answer set of the registration as the server sent it.
		/// </summary>
		public MdcRegistrationAnswerSet(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets the filled-in form.
		/// </summary>
		public IAnswerSet AnswerSet => this[nameof(AnswerSet)].Value as IAnswerSet;

		/// <summary>
		/// Gets the answers of the form, once <see cref="InitializeAsync"/> has read them; null without a form.
		/// </summary>
		public IEnumerable<IAnswer> Answers { get; private set; }

		/// <summary>
		/// Reads the answers of the form on the thread pool, since the nested answer models are built
		/// synchronously when the field is first read.
		/// </summary>
		public async Task InitializeAsync()
		{
			Answers = await Task.Run(() => AnswerSet?.AnswerList?.ToList());
		}
	}
}
