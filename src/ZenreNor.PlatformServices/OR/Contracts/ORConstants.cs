/*
 * String constants for surgeries: the class id, template name, one-letter status codes and status
 * field name, with the same values as ORContractConstants.Surgery.
 */
namespace ZenreNor.PlatformServices.OR.Contracts {
  public static class ORConstants {
    public static class Surgery {
      /// <summary>
      /// IOperationRoomService's HiXClassId attributes use this id for surgery results and
      /// arguments.
      /// </summary>
      public const string ClassId = "OK_OKINFO";
      public static class DataTemplates {
        public const string SurgeryTemplate = "SurgeryTemplate";
      }
      public static class StatusCodes {
        public const string Operation_Status_Expired = "V";
        public const string Operation_Wait = "W";
        public const string Operation_Planned = "G";
        public const string Operation_Post = "P";
      }
      public static class Fields {
        public const string OperationStatusCode = "OperatieStatusCode";
      }
    }
  }
}
