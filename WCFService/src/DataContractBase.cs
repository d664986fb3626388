/*
 * Gives the data contracts change notification. SendPropertyChanging raises PropertyChanging with
 * an empty property name, SendPropertyChanged raises PropertyChanged for the named property, and
 * each fires only when a handler is attached.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace WCFService
{
	/// <summary>
	/// Base of the data contracts: raises the change events their setters send.
	/// </summary>
	[DataContract(Namespace = "urn:Norderio.Sculpture")]
	public abstract class DataContractBase : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance serves every Changing event, because its property name is
		/// always empty.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
				PropertyChanging(this, emptyChangingEventArgs);
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
