/*
 * Keys for an object field answer's change object and its field path that includes it.
 */
namespace ZenreNor.Mobile.Modules.DDR.Publics.Constants.Fields
{
    public class ObjectFieldAnswerFields
    {
        public const string FieldPathIncludingChangeObject = "FieldPathIncludingChangeObject";
        public const string ChangeObject = "ChangeObject";
    }
}
