/*
 * Holds the string class ids and field names that the request tree contract uses. The attributes
 * on IRequestTreeServiceAsync take these values, and they are constants so they can appear inside
 * attribute arguments.
 */
namespace ZenreNor.PlatformServices.RequestTree.Contracts
{
	public static class RequestTreeContractConstants
	{
		/// <summary>
		/// An order kind has two class ids, ClassId and DraftClassId; the contract lists both
		/// wherever an order reference is accepted.
		/// </summary>
		public static class FunctionRequest
		{
			public const string ClassId = "RONTGEN_RONTAANV";
			public const string DraftClassId = "RONTGEN_ROAANV_DFT";
		}

		public static class LabOrder
		{
			public const string ClassId = "ORDERLAB_LABORDER";
			public const string DraftClassId = "ORDERLAB_LABORDER_D";
		}

		public static class LabOrderTestcode
		{
			public const string ClassId = "ORDERLAB_TESTCODE";
		}

		public static class RadiologyProcedure
		{
			public const string ClassId = "RONTGEN_VERRCODE";
		}

		public static class PluginType
		{
			public const string ClassId = "ORDERCOM_PLUGTYPE";

			/// <summary>
			/// Fixed type codes for plugin types, kept as strings.
			/// </summary>
			public static class Types
			{
				public const string LabRequest = "000001";
				public const string FillFields = "000015";
				public const string FunctionRequest = "000003";
			}
		}

		public static class RequestTreeDefinition
		{
			public const string ClassId = "UNIBOOM_BOOMDEF";
		}

		public static class RequestTreeNode
		{
			public const string ClassId = "UNIBOOM_NODE";

			/// <summary>
			/// Names of the data templates for a request tree node: a default template and further
			/// numbered templates.
			/// </summary>
			public static class DataTemplates
			{
				public const string Default = "RequestTreeNodeTemplate";
				public const string RequestTreeNodeTemplate_V2 = "RequestTreeNodeTemplate_V2";
				public const string RequestTreeNodeTemplate_V3 = "RequestTreeNodeTemplate_V3";
				public const string NodeTreeTemplate = "NodeTreeTemplate";
			}

			/// <summary>
			/// Field names read from request tree node data. Some names differ from their constant
			/// names, so use the constant rather than a literal.
			/// </summary>
			public static class Fields
			{
				public const string Code = "Code";
				public const string Description = "Omschrijving";
				public const string SubNodes = "SubNodes";
				public const string HasSubNodes = "HasSubNodes";
				public const string HasGroup = "HasGroup";
				public const string Selectable = "Selectable";
				public const string NodeObject = "NodeObject";
			}
		}

		public static class RequestTreeNodeGroup
		{
			public const string ClassId = "UNIBOOM_NODEGROUP";

			/// <summary>
			/// Field names of a node group, which need not match the names of the constants that
			/// hold them.
			/// </summary>
			public static class Fields
			{
				public const string Remark = "Opmerking";
				public const string SubItemsSelectable = "SubItemsSelecteerbaar";
				public const string IsSelectable = "Selecteerbaar";
			}
		}
	}
}
