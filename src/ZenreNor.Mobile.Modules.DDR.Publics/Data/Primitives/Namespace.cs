namespace ZenreNor.Mobile.Modules.DDR.Publics.Data.Primitives
{
    // Imported by DDR's QuestionnaireItemTemplateSelector (029), which uses no type
    // from it; declared without members so that the import resolves.
}
