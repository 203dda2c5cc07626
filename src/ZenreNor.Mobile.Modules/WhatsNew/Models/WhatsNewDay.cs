/*
 * Groups messages under one calendar date. The class is itself an ObservableCollection of
 * IWhatsNewMessage, so adding or removing messages raises collection-change notifications, and
 * Date records which day the group represents.
 */
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.Mobile.Modules.WhatsNew.Messages;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Repositories;
using ZenreNor.Mobile.Modules.WhatsNew.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
	public class WhatsNewDay : System.Collections.ObjectModel.ObservableCollection<IWhatsNewMessage>, IWhatsNewDay
	{
		private DateTime _date;

		public DateTime Date
		{
			get { return this._date; }
			set { this._date = value; }
		}

		public String DateOfMessage
		{
			get
			{
				// Joins day, month and year with dashes and no zero padding. For example, day 7 of
				// month 9 yields "7-9-" followed by the full year.
				return this.Date.Day.ToString() + "-" + this.Date.Month.ToString() + "-" + this.Date.Year.ToString();
			}
		}

		public WhatsNewDay(DateTime date)
		{
			this.InitalizeMessages();
			this.Date = date;
		}

		private void InitalizeMessages() { }

	}
}
