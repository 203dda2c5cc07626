/*
 * Represents a VPK_DIENST shift backed by an exchange object, or a placeholder "no shift" entry
 * built from a description alone.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    [Model("VPK_DIENST")]
    public class Shift : ObjectModel, IShift
    {
        private bool _isNoShift;

        private string _noShiftDescription;

        /// <summary>
        /// Only this constructor sets _isNoShift. It uses the parameterless base constructor, so
        /// the placeholder has no exchange object behind it.
        /// </summary>
        public Shift(string noShiftDescription)
        {
            _isNoShift = true;
            _noShiftDescription = noShiftDescription;
        }

        public Shift(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public string Description
        {
            get
            {
                // A placeholder returns its own text and never reads the Description field.
                if(_isNoShift)
                {
                    return _noShiftDescription;
                }                

                return (string) this["Description"].Value;
            }
        }

        public string ShiftId => (string)this["DienstID"].Value;
    }
}
