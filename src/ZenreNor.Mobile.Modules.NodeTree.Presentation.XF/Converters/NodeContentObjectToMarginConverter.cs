/*
 * Turns a node content holder's Depth into a left-only margin for binding in Xamarin.Forms views,
 * indenting by 16 units per level.
 */
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.NodeTree.Presentation.XF.Converters
{
	/// <summary>
	/// Converter that computes the labels margin based on nodecontent object's depth
	/// </summary>
	public class NodeContentObjectToMarginConverter : IValueConverter
	{
		private readonly int _leftMargin = 16;

		public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
		{
			if( value is IBaseNodeContentObjectHolder baseNodeContentObjectHolder )
			{
				// Each depth level adds _leftMargin, so a depth of 2 gives a left margin of 32.
				return new Thickness( _leftMargin * baseNodeContentObjectHolder.Depth, 0, 0, 0 );
			}

			// Any value that is not a holder, including null, gets a zero margin.
			return default( Thickness );
		}

		public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) => throw new NotImplementedException();

	}
}
