namespace ZenreNor.PlatformServices.OR.Contracts {

  /// <summary>
  /// Constants used for Operation Room contracts
  /// </summary>
  public static class ORContractConstants {
    /// <summary>
    /// Constants for Surgery
    /// </summary>
    public static class Surgery {
      /// <summary>
      /// HiXClass id
      /// </summary>
      public const string ClassId = "OK_OKINFO";

      /// <summary>
      /// Duplicates ORConstants.Surgery.StatusCodes. Change both together.
      /// </summary>
      public static class StatusCodes {
        public const string Operation_Status_Expired = "V";
        public const string Operation_Wait = "W";
        public const string Operation_Planned = "G";
        public const string Operation_Post = "P";
      }

      public static class DataTemplates {
        public const string SurgeryTemplate = "SurgeryTemplate";
      }

      /// <summary>
      /// View fields
      /// </summary>
      public static class Fields {
        /// <summary>
        /// Field names are matched literally against the view, so the untranslated spelling has to
        /// be kept.
        /// </summary>
        public const string OperationStatusCode = "OperatieStatusCode";
        public const string DocumentOperationReport = "DocumentOperatieverslag";
      }
    }
    /// <summary>
    /// Constants for OrMaterial
    /// </summary>
    public static class OrMaterial {
      /// <summary>
      /// HiXClass id
      /// </summary>
      public const string ClassId = "OK_OKART";
    }
    /// <summary>
    /// Constants for OperatingRoomLocation
    /// </summary>
    public static class OperatingRoomLocation {
      /// <summary>
      /// HiXClass id
      /// </summary>
      public const string ClassId = "CSZISLIB_LOCATION";
      public static class DataTemplates {
        public const string OperatingRoomLocationTemplate = "OperatingRoomLocationTemplate";
      }
      /// <summary>
      /// Field names used in OperatingRoomLocationTemplate views. LocationId holds the value that
      /// is passed as an operating room reference.
      /// </summary>
      public static class Fields {
        public const string ShortDescription = "ShortDescription";
        public const string LocationId = "LocationId";
      }
    }
  }
}
