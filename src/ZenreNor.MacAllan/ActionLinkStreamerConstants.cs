using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Bevat de constanten die gebruikt worden bij het serialiseren en deserialiseren van ActionLink objecten.
    /// </summary>
    public static class ActionLinkStreamerConstants
    {
        /// <summary>
        /// De naam van het element waarin een ActionLink object wordt aangegeven.
        /// </summary>
        public const string ActionLinkElementName = "ActionLink";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat de naam van de actie aangeeft.
        /// </summary>
        public const string ActionLinkName = "Action";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat de versie van de actie aangeeft.
        /// </summary>
        public const string VersionName = "Version";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat aangeeft of de ActionLink context beschikbaar heeft bij het aanmaken. Indien dit attribuut
        /// wordt gebruikt, wordt het niet geserialiseerd, maar dient het door de deserializer te worden gebruikt om te bepalen of een ActionLink
        /// kan worden gedeserialiseerd.
        /// <para>
        /// Het niet-beschikbaar zijn van de context kan bij SoapActionLink objecten het geval zijn, omdat de context object nooit mee wordt
        /// gestuurd.
        /// </para>
        /// </summary>
        public const string HasContextName = "HasContext";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat aangeeft tot welke <see cref="ActionFolder"/> een ActionLink behoort. Indien dit attribuut
        /// wordt gebruikt, wordt het niet geserialiseerd, maar dient het door de deserializer te worden gebruikt om een object te genereren van
        /// het juiste type.
        /// </summary>
        public const string FolderIdName = "FolderId";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat aangeeft welke <see cref="ActionResource"/> op regel van de ActionLink. Indien dit attribuut
        /// wordt gebruikt, wordt het niet geserialiseerd, maar dient het door de deserializer te worden gebruikt om te bepalen wat dit ophelpt op te vragen.
        /// </summary>
        public const string TextIdName = "TextId";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat de <see cref="ActionResource"/> aangeeft van de beschrijving van<see cref="ActionLink"/>. Indien dit attribuut
        /// wordt gebruikt, wordt het niet geserialiseerd, maar dient het door de deserializer te worden gebruikt om te bepalen wat dit ophelpt op te vragen.
        /// </summary>
        public const string DescriptionIdName = "DescriptionId";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat aangeeft welke <see cref="ActionResource"/> het plaatje is van de ActionLink. Indien dit attribuut
        /// wordt gebruikt, wordt het niet geserialiseerd, maar dient het door de deserializer te worden gebruikt om te bepalen wat dit ophelpt op te vragen.
        /// </summary>
        public const string ImageIdName = "ImageId";

        /// <summary>
        /// De naam van het element waarin de parameters van een ActionLink wordt aangegeven.
        /// </summary>
        public const string ActionLinkParametersElementName = "Parameters";

        /// <summary>
        /// De naam van het element waarin een environment variable kan worden aangegeven.
        /// </summary>
        public const string EnvironmentVariableName = "EnvironmentVariable";

        /// <summary>
        /// De naam van het element waarin een parameters van een ActionLink wordt aangegeven.
        /// </summary>
        public const string ActionLinkParameterElementName = "Parameter";

        /// <summary>
        /// De naam van het element waarin een parameters van een ActionLink wordt aangegeven.
        /// </summary>
        public const string ActionLinkParameterName = "Name";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat de waarde van een ActionLink parameter weergeeft.
        /// </summary>
        public const string ValueName = "Value";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat de waarde resource van een ActionLink parameter weergeeft.
        /// </summary>
        public const string ValueResourceIdName = "ValueId";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat het pad naar een propery weergeeft.
        /// </summary>
        public const string FieldPathName = "FieldPath";

        /// <summary>
        /// De naam van het context search element.
        /// </summary>
        public const string ContextSearchName = "ContextSearch";

        /// <summary>
        /// De naam van het default search action attribuut.
        /// </summary>
        public const string UseDefaultSearchActionName = "UseDefaultSearchAction";

        /// <summary>
        /// De naam van het search action uri attribuut.
        /// </summary>
        public const string SearchActionUriName = "SearchActionUri";

        /// <summary>
        /// De naam van het ActionLink attribuut, dat aangeeft of de StreamingContext van de ApplicationContext mag worden gebruikt om een object te verkrijgen (en dus niet uit een snapshot wordt gehaald).
        /// </summary>
        public const string UseApplicationContextObjectRelationsName = "UseApplicationContextObjectRelations";
    }
}
