/*
 * Program model over its exchange data. Its properties read fields by name, and the Parts field is
 * built as a collection of ProgramPart objects that point back to this program.
 */
using System;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants.Fields;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Models
{
	[Model("RP_PROGRAM")]
	public class Program : ObjectModel, IProgram
	{
		public Program(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Builds a new array from the collection field on every access.
		/// </summary>
		public IProgramPart[] Parts => this[ProgramFields.Parts].ObjectModelFieldValueToCollection<IProgramPart>().ToArray();

		public string Description => this[ProgramFields.Description].Value as string;

		public IProgramBlueprint ProgramBlueprint => this[ProgramFields.ProgramBlueprint].Value as IProgramBlueprint;

		/// <summary>
		/// An unboxing cast, so it throws if the field is null or not a DateTime.
		/// </summary>
		public DateTime StartDateTime => (DateTime)this[ProgramFields.StartDateTime].Value;

		public DateTime EndDateTime => (DateTime)this[ProgramFields.EndDateTime].Value;

		public string Memo => this[ProgramFields.Memo].Value as string;

		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			if (name.Equals("Parts", StringComparison.OrdinalIgnoreCase))
			{
				// Each part gets Program set to this instance, which gives parts a back-reference.
				return new CollectionObjectModelField<IProgramPart>(name, field, (o) => (new ProgramPart(o) { Program = this }), this);
			}

			return base.CreateField(name, field);
		}
	}
}
