/*
 * Comparers that sort ListView items by the text of one sub-item column. Compare handles
 * non-items, missing columns and empty text, and negates the result for descending order. It
 * passes only two non-empty strings to the virtual OnCompare. The base class compares text as
 * strings, and the subclasses override OnCompare to compare the values as numbers after trimming
 * unit suffixes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ProcessMonUI
{
	// text sort class for listview
	public class ListViewTextSort : IComparer
	{
		private int m_iColumn;
		private bool m_bAscending;
		
		public ListViewTextSort( int sortColumn , bool ascending )
		{
			// constructor
			m_iColumn = sortColumn ;
			m_bAscending = ascending ;
		}
		
		#region IComparer Members

		public int Compare(object lhs, object rhs)
		{
			ListViewItem lvi1 = lhs as ListViewItem ;
			ListViewItem lvi2 = rhs as ListViewItem ;

			// A null or non-ListViewItem argument counts as equal, so it stays unordered relative
			// to the others.
			if ( lvi1 == null || lvi2 == null )
			{
				return 0 ;
			}

			ListViewItem.ListViewSubItemCollection sic1 = lvi1.SubItems ;
			ListViewItem.ListViewSubItemCollection sic2 = lvi2.SubItems ;
			
			
			// An item with fewer sub-items than the column index is treated as having empty text.
			string lhsString = ( sic1.Count > m_iColumn ) ? sic1[ m_iColumn ].Text : String.Empty ;
			string rhsString = ( sic2.Count > m_iColumn ) ? sic2[ m_iColumn ].Text : String.Empty ;
			
			int result = 0 ;
			// Empty text sorts before any non-empty text. This also keeps the numeric overrides
			// from parsing an empty string.
			if ( lhsString.Length == 0 || rhsString.Length == 0 )
			{
				result = lhsString.CompareTo( rhsString ) ;
			}
			else
			{
				result = OnCompare( lhsString , rhsString ) ;
			}

			if ( !m_bAscending )
			{
				// Negating here flips every branch, including the empty-text case.
				result = -result ;
			}

			return result ;
		}

		#endregion

		protected virtual int OnCompare( string lhs , string rhs )
		{
			// designed to be overridden
			return String.Compare( lhs , rhs ) ; 
		}
	}
	
	// cpu sort class derived from ListViewTextSort
	// overrides default comparer
	public class ListViewCPUSort : ListViewTextSort
	{
		public ListViewCPUSort( int sortColumn , bool ascending ) : base( sortColumn , ascending )
		{
			// just call base class's constructor
		}

		protected override int OnCompare(string lhs, string rhs)
		{
			// take care of dashes
			bool lhsDash = lhs.Trim().Equals( "-" ) ;
			bool rhsDash = rhs.Trim().Equals( "-" ) ;
			if ( lhsDash || rhsDash )
			{
				// A dash sorts below any number, and two dashes are equal. For example, with lhs
				// "-" and rhs "12", the result is 0 - 1 = -1.
				return ( rhsDash ? 1 : 0 ) - ( lhsDash ? 1 : 0 ) ;
			}

			// use double comparer
			string trimString = " %Mb" ;
			char[] trimChars = trimString.ToCharArray() ;
			
			// TrimEnd strips any trailing run of space, '%', 'M' or 'b'. "12.5 %" becomes "12.5"
			// and "300 Mb" becomes "300". Any other leftover text makes double.Parse throw.
			double lhsDouble = double.Parse( lhs.TrimEnd( trimChars ) ) ;
			double rhsDouble = double.Parse( rhs.TrimEnd( trimChars ) ) ;
			
			// Only the sign of the difference is returned, as -1, 0 or 1.
			double dblResult = lhsDouble - rhsDouble ;
			if ( dblResult > 0 )
			{
				return 1 ;
			}
			else if ( dblResult < 0 )
			{
				return -1 ;
			}

			return 0 ;
		}
	}

	// ram sort class derived from ListViewTextSort
	// overrides default comparer
	public class ListViewPercentageMbSort : ListViewTextSort
	{
		public ListViewPercentageMbSort( int sortColumn , bool ascending ) : base( sortColumn , ascending )
		{
			// just call base class's constructor
		}

		/// <summary>
		/// This is the same numeric comparison as the CPU sorter but without the dash handling, so
		/// a "-" cell fails to parse.
		/// </summary>
		protected override int OnCompare(string lhs, string rhs)
		{
			// use double comparer
			string trimString = " %Mb" ;
			char[] trimChars = trimString.ToCharArray() ;
			
			double lhsDouble = double.Parse( lhs.TrimEnd( trimChars ) ) ;
			double rhsDouble = double.Parse( rhs.TrimEnd( trimChars ) ) ;
			
			double dblResult = lhsDouble - rhsDouble ;
			if ( dblResult > 0 )
			{
				return 1 ;
			}
			else if ( dblResult < 0 )
			{
				return -1 ;
			}

			return 0 ;
		}
	}
}
