/*
 * Turns a sub node's Depth into a left-only margin for binding in Xamarin.Forms views, so deeper
 * nodes sit further right.
 */
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.NodeTree.Presentation.XF.Converters
{
	/// <summary>
	/// Converter that computes the nodes margin based on node's depth
	/// </summary>
	public class NodeToMarginConverter : IValueConverter
	{
		private readonly int _imageWidth = 32;
		private readonly int _textLeftMargin;

		public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
		{
			// Depth 0 and values that are not sub nodes fall through to a zero margin.
			if( value is IBaseSubNode subNode && subNode.Depth > 0 )
			{
				// Each level is offset by one image width, so depth 3 gives 96 plus
				// _textLeftMargin.
				return new Thickness( subNode.Depth * _imageWidth + _textLeftMargin, 0, 0, 0 );
			}

			return default( Thickness );
		}

		public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) => throw new NotImplementedException();
	}
}
