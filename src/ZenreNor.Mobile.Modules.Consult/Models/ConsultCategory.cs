/*
 * Exposes a CONSULT_CATEGORY exchange object through IConsultCategory by reading named fields: the
 * parent category, its id, this category's id and a sort index. Each property reads its field
 * again on every call and caches nothing.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
    [Model("CONSULT_CATEGORY")]
    public class ConsultCategory : ObjectModel, IConsultCategory
    {
        private const string _mainCategoryFieldName = "MainCategory";
        private const string _mainCategoryIdFieldName = "MainCategoryID";
        private const string _categoryIdFieldName = "CategorieID";
        private const string _categoryIndex = "Index";

        /// <summary>
        /// Casts the field value directly, so a value of another type throws InvalidCastException,
        /// while a null value yields null.
        /// </summary>
        public IConsultCategory MainCategory => (ConsultCategory)this[_mainCategoryFieldName].Value;

        /// <summary>
        /// ToString is called on the raw value, so a null field throws here and in CategoryId.
        /// </summary>
        public string MainCategoryId => this[_mainCategoryIdFieldName].Value.ToString();

        public string CategoryId => this[_categoryIdFieldName].Value.ToString();

        /// <summary>
        /// Unboxes to int, which throws if the field holds null or a boxed value of another numeric
        /// type.
        /// </summary>
        public int Index => (int) this[_categoryIndex].Value;

        public ConsultCategory(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
