/*
 * Holds the raw values of an order line with optional links to its order and product, and produces
 * copies and an XML-like text dump. Copy duplicates the five value fields and replaces each
 * non-null link with that object's own Copy, leaving a null link null.
 */
using System;
using System.Text;

namespace Debugging.Entities
{
	public partial class OrderDetails
	{
		public class OrderDetailsEntityData : ICloneable
		{
			public float Discount;
			public int OrderID;
			public int ProductID;
			public short Quantity;
			public decimal UnitPrice;

	
			#region Instance Fields
			private Orders _OrdersSource = null;
			public Orders OrdersSource
			{
				get
				{
					return _OrdersSource;
				}
				set
				{
					_OrdersSource = value;
				}
			}

			private Products _ProductsSource = null;
			public Products ProductsSource
			{
				get
				{
					return _ProductsSource;
				}
				set
				{
					_ProductsSource = value;
				}
			}

			#endregion
			
			public OrderDetailsEntityData Copy()
			{
				OrderDetailsEntityData copy = new OrderDetailsEntityData();
			
				copy.Discount = this.Discount;
				copy.OrderID = this.OrderID;
				copy.ProductID = this.ProductID;
				copy.Quantity = this.Quantity;
				copy.UnitPrice = this.UnitPrice;
				if (this.OrdersSource != null) copy.OrdersSource = this.OrdersSource.Copy();
				if (this.ProductsSource != null) copy.ProductsSource = this.ProductsSource.Copy();
				return copy;
			}

			public object Clone()
			{
				return this.Copy();
			}

			public override string ToString()
			{
				// All five fields are value types, so every element is always written; numbers use
				// the current culture's formatting, so Discount 0.15 may print as 0.15 or 0,15.
				StringBuilder newXML = new StringBuilder();
			
				newXML.AppendFormat("<Discount>{0}</Discount>{1}",this.Discount.ToString(), Environment.NewLine);
				newXML.AppendFormat("<OrderID>{0}</OrderID>{1}",this.OrderID.ToString(), Environment.NewLine);
				newXML.AppendFormat("<ProductID>{0}</ProductID>{1}",this.ProductID.ToString(), Environment.NewLine);
				newXML.AppendFormat("<Quantity>{0}</Quantity>{1}",this.Quantity.ToString(), Environment.NewLine);
				newXML.AppendFormat("<UnitPrice>{0}</UnitPrice>{1}",this.UnitPrice.ToString(), Environment.NewLine);
				return newXML.ToString();
			}

		}
	}
}
