/*
 * Holds a category's raw field values with a lazily created product collection, and produces
 * independent copies and an XML-like text dump. Copy duplicates each scalar field, shares the same
 * Picture array instance, and fills a new collection with each product's own Copy result.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace Debugging.Entities
{
	public partial class Categories
	{
		public class CategoriesEntityData : ICloneable
		{
			public int CategoryID;
			public string CategoryName;
			public string Description;
			public byte[] Picture;

	
			#region Instance Fields
			private Collection<Products> _MyProductsCollection;
			public Collection<Products> MyProductsCollection
			{
				// The getter creates an empty collection on first read, so Copy's loop never meets
				// null; assigning null just makes the next read start a fresh empty one.
				get
				{
					if (_MyProductsCollection == null) _MyProductsCollection = new Collection<Products>();
					return _MyProductsCollection;
				}
				set
				{
					_MyProductsCollection = value;
				}

			}
			#endregion
			
			public CategoriesEntityData Copy()
			{
				CategoriesEntityData copy = new CategoriesEntityData();
			
				copy.CategoryID = this.CategoryID;
				copy.CategoryName = this.CategoryName;
				copy.Description = this.Description;
				copy.Picture = this.Picture;
				foreach (Products MyProductsCollectionItem in this.MyProductsCollection)
				{
					copy.MyProductsCollection.Add(MyProductsCollectionItem.Copy());
				}
				return copy;
			}

			public object Clone()
			{
				return this.Copy();
			}

			public override string ToString()
			{
				// Null strings and Picture are left out; for example CategoryID 3 with name
				// "Beverages" gives "<CategoryID>3</CategoryID>" then
				// "<CategoryName>Beverages</CategoryName>", each followed by a newline.
				StringBuilder newXML = new StringBuilder();
			
				newXML.AppendFormat("<CategoryID>{0}</CategoryID>{1}",this.CategoryID.ToString(), Environment.NewLine);
				if (this.CategoryName != null) newXML.AppendFormat("<CategoryName>{0}</CategoryName>{1}",this.CategoryName.ToString(), Environment.NewLine);
				if (this.Description != null) newXML.AppendFormat("<Description>{0}</Description>{1}",this.Description.ToString(), Environment.NewLine);
				if (this.Picture != null) newXML.AppendFormat("<Picture>{0}</Picture>{1}",this.Picture.ToString(), Environment.NewLine);
				return newXML.ToString();
			}

		}
	}
}
