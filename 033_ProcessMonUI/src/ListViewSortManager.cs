using System;
using System.Collections;
using System.Windows.Forms;

namespace ProcessMonUI
{
	/// <summary>
	/// Sorts a ListView when a column header is clicked, with the sorter type given for that column
	/// (a ListViewTextSort built from the column index and the direction). A second click on the same
	/// column reverses the order. A newer manager of the same list takes over from the older one.
	/// </summary>
	public class ListViewSortManager
	{
		private static Hashtable m_htManagers = new Hashtable();

		private ListView m_lsvList;
		private Type[] m_ComparerTypes;
		private int m_iColumn = -1;
		private bool m_bAscending = true;

		public ListViewSortManager( ListView list , Type[] comparerTypes )
		{
			m_lsvList = list ;
			m_ComparerTypes = comparerTypes ;

			lock ( m_htManagers )
			{
				ListViewSortManager previous = (ListViewSortManager)m_htManagers[ list ] ;
				if ( previous != null )
					list.ColumnClick -= new ColumnClickEventHandler( previous.OnColumnClick ) ;
				m_htManagers[ list ] = this ;
			}
			list.ColumnClick += new ColumnClickEventHandler( OnColumnClick ) ;
		}

		public void Sort( int column , bool ascending )
		{
			m_iColumn = column ;
			m_bAscending = ascending ;
			m_lsvList.ListViewItemSorter = (IComparer)Activator.CreateInstance( m_ComparerTypes[ column ] , new object[] { column , ascending } ) ;
			m_lsvList.Sort() ;
		}

		private void OnColumnClick( object sender , ColumnClickEventArgs e )
		{
			Sort( e.Column , e.Column == m_iColumn ? !m_bAscending : true ) ;
		}
	}

	// case-insensitive text sort class derived from ListViewTextSort
	public class ListViewTextCaseInsensitiveSort : ListViewTextSort
	{
		public ListViewTextCaseInsensitiveSort( int sortColumn , bool ascending ) : base( sortColumn , ascending )
		{
		}

		protected override int OnCompare( string lhs , string rhs )
		{
			return String.Compare( lhs , rhs , true ) ;
		}
	}

	// whole number sort class derived from ListViewTextSort
	public class ListViewInt32Sort : ListViewTextSort
	{
		public ListViewInt32Sort( int sortColumn , bool ascending ) : base( sortColumn , ascending )
		{
		}

		protected override int OnCompare( string lhs , string rhs )
		{
			return Int32.Parse( lhs ).CompareTo( Int32.Parse( rhs ) ) ;
		}
	}
}
