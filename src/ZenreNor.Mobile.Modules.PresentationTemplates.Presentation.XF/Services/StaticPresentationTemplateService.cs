/*
 * Serves presentation templates whose XAML is embedded as resources in this assembly. The
 * constructor scans resource names once and registers each under a (name, view type, context) key
 * parsed from its file name, wrapped in a Lazy that reads the XAML only on first lookup.
 * GetPresentationTemplateData returns that data or null, and CreatePresentationTemplate turns it
 * into a template. GeneratePresentationTemplate instead builds a read-only list of field
 * presenters from object model fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.PresentationTemplates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.PresentationTemplates.Presentation.XF.Services {
    internal sealed class StaticPresentationTemplateService : IPresentationTemplateService {
        #region Constants

        private const char ResourcePartSeparator = '-';

        #endregion

        #region Data members

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so two resources that parse to the same triple
        /// make construction fail; view type parsing ignores case, so "List" and "list" collide.
        /// </summary>
        private readonly Dictionary<(string presentationTemplateName, PresentationTemplateViewType viewType, string? context), Lazy<PresentationTemplateData>>
            _registeredPresentationTemplateData =
                new Dictionary<(string presentationTemplateName, PresentationTemplateViewType viewType, string? context), Lazy<PresentationTemplateData>>();

        #endregion

        #region Constructors

        public StaticPresentationTemplateService() {
            LoadPresentationTemplates();
        }

        #endregion

        #region Methods

        private void LoadPresentationTemplates() {
            var assembly = typeof(StaticPresentationTemplateService).Assembly;
            var resourceNames = assembly.GetManifestResourceNames()
                                        .Where(r => r.StartsWith("ZenreNor.Mobile.Modules.PresentationTemplates.Presentation.XF.Templates"));

            foreach (string? resourceName in resourceNames) {
                if (!resourceName.EndsWith(".xaml")) {
                    continue;
                }

                // Names are dot-separated, so the segment before the extension is the file name;
                // "...Templates.Person-List-Detail.xaml" gives name "Person", view type "List" and
                // context "Detail".
                string[] fileNameParts = resourceName.Split('.');
                string[] templateFileNameParts = fileNameParts[fileNameParts.Length - 2].Split(ResourcePartSeparator);

                if (templateFileNameParts.Length < 2) {
                    throw new FormatException($"PT resource {resourceName} should be in format CLASS_ID-ViewType(-Context)");
                }

                string presentationTemplateName = templateFileNameParts[0];
                // Parsing ignores case but throws for a part it cannot parse.
                var viewType = (PresentationTemplateViewType) Enum.Parse(typeof(PresentationTemplateViewType), templateFileNameParts[1], true);
                // Parts after the view type are rejoined with the separator, so a context may
                // contain hyphens: "Person-List-a-b" gives context "a-b".
                string? context = templateFileNameParts.Length > 2 ? string.Join(ResourcePartSeparator.ToString(), templateFileNameParts.Skip(2)) : null;

                RegisterPresentationTemplateData(assembly, resourceName, presentationTemplateName, viewType, context);
            }
        }

        /// <summary>
        /// Registration records only how to load; the stream is opened on the first Value access,
        /// and the default Lazy mode caches the result, or a thrown exception, for later lookups.
        /// </summary>
        private void RegisterPresentationTemplateData(Assembly assembly, string resourceName, string classId, PresentationTemplateViewType viewType, string? context) {
            _registeredPresentationTemplateData.Add(
                (classId, viewType, context),
                new Lazy<PresentationTemplateData>(
                    () => {
                        using Stream? stream = assembly.GetManifestResourceStream(resourceName);
                        using var reader = new StreamReader(stream);
                        string xaml = reader.ReadToEnd();

                        return new PresentationTemplateData {
                            ClassId = classId,
                            Context = context,
                            ViewType = viewType,
                            Xaml = xaml
                        };
                    })
            );
        }

        /// <summary>
        /// Gets the presentation template data for a presentation template for a viewmodel
        /// </summary>
        /// <param name="classId">The presentation template to get the view for</param>
        /// <param name="viewType">The view type to get the view for</param>
        /// <param name="context">The context to get the view for</param>
        public PresentationTemplateData? GetPresentationTemplateData(string classId, PresentationTemplateViewType viewType, string? context) {
            // Lookup needs an exact key match, including a null context, with no fallback from a
            // specific context to the context-less template.
            if (!_registeredPresentationTemplateData.TryGetValue((classId, viewType, context), out Lazy<PresentationTemplateData>? data)) {
                return null;
            }

            return data.Value;
        }

        /// <summary>
        /// Creates the presentation template based on the given <paramref name="data"/>.
        /// </summary>
        /// <param name="data">The data to base the presentation template on.</param>
        /// <returns>The created presentation template.</returns>
        public PresentationTemplate CreatePresentationTemplate(PresentationTemplateData data) {
            // Each call builds a new PresentationTemplate from the stored XAML.
            return new PresentationTemplate().LoadFromXaml(data.Xaml);
        }

        /// <summary>
        /// Generates the presentation template for the given <paramref name="fields" /> and <paramref name="viewType" />
        /// </summary>
        public PresentationTemplate GeneratePresentationTemplate(IEnumerable<IObjectModelField>? fields, PresentationTemplateViewType viewType) {
            // A null field list is treated as empty, giving cells with an empty layout.
            fields = fields ?? Enumerable.Empty<IObjectModelField>();
            // List templates show at most the first four fields and Grid at most two; other view
            // types keep all. Take is deferred, so the sequence is enumerated again each time the
            // DataTemplate creates content.
            fields = viewType switch {
                PresentationTemplateViewType.List => fields.Take(4),
                PresentationTemplateViewType.Grid => fields.Take(2),
                _                                 => fields
            };

            return new PresentationTemplate {
                Template = new DataTemplate(
                    () => {
                        // Each created cell gets its own layout and presenters, with fields
                        // stacked and ForceReadOnly set on every presenter.
                        var field = new StackLayout();
                        foreach (var objectModelField in fields) {
                            var fieldView = new FieldPresenter {
                                Field = objectModelField,
                                ForceReadOnly = true
                            };
                            field.Children.Add(fieldView);
                        }

                        var viewCell = new ViewCell {
                            View = field
                        };

                        return viewCell;
                    })
            };
        }

        #endregion
    }
}
