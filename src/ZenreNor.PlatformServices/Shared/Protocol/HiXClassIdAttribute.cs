/*
 * Names a class id on properties, fields, parameters or return values, and may be applied several
 * times to one target. The parameterless form leaves ClassId null unless it is set by a named
 * argument.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[AttributeUsage((AttributeTargets.ReturnValue | AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property), AllowMultiple = true)]
	public sealed class HiXClassIdAttribute : Attribute
	{
		public HiXClassIdAttribute()
		{
		}

		public HiXClassIdAttribute(string classId)
		{
			this.ClassId = classId;
		}

		public string ClassId { get; set; }
	}
}
