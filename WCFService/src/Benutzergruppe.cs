namespace WCFService
{
/// <summary>
/// The contract name and namespace form the wire identity. Renaming either breaks existing clients.
/// </summary>
[System.Runtime.Serialization.DataContract(Namespace = "urn:Norderio.Sculpture", Name = "Benutzergruppe")]
public class Benutzergruppe : DataContractBase, System.ICloneable
{
	//*************************************
	//Fields (privat)
	//Fields (privat)
	//*************************************
	private System.Guid _idx;
	/// <summary>
	/// May be null. ToString then leaves out its element.
	/// </summary>
	private string _Bezeichnung;
	
	//*************************************
	//Constructor
	//Constructor
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse Benutzergruppe zu Serialisierungszwecken.
	/// </summary>
	public Benutzergruppe() {} 
//*************************************
	//Constructor
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse Benutzergruppe.
	/// </summary>
	/// <param name="idx">muss angegeben werden!</param>
	/// <param name="bezeichnung">muss angegeben werden!</param>
	public Benutzergruppe(System.Guid idx, string bezeichnung)
	{
		// Goes through the setters, so notifications fire only for values that differ from the
		// defaults.
		this.idx = idx;
		this.Bezeichnung = bezeichnung;
	}

	//*************************************
	//Create
	//Create
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse Benutzergruppe mit Parametern.
	/// </summary>
	/// <param name="idx">muss angegeben werden!</param>
	/// <param name="bezeichnung">muss angegeben werden!</param>
	public static Benutzergruppe CreateBenutzergruppe(System.Guid idx, string bezeichnung)
	{
		// Same result as the two-argument constructor. Both must be kept in step when fields
		// change.
		return new Benutzergruppe { idx = idx, Bezeichnung = bezeichnung  };
	}
	
	//*************************************
	//Properties (Öffentliche Eigenschaften)
	//Properties (Public Property)
	//*************************************
	#region idx Property (Benutzergruppe)
	/// <summary>
	///muss angegeben werden! 
	/// </summary>
	[System.Runtime.Serialization.DataMember(Name = "idx", IsRequired = false, Order = 1)]
	public System.Guid idx
	{
		get { return _idx;} 
		set {
				// An equal value is ignored, so no notification is sent for a set that changes
				// nothing.
				if (_idx != value)
				{
					// Changing is raised before the field is written and Changed after it.
					SendPropertyChanging();
					_idx = value;
					SendPropertyChanged("idx");
				}
			}
	}
	#endregion
	#region Bezeichnung Property (Benutzergruppe)
	/// <summary>
	///muss angegeben werden! 
	/// </summary>
	[System.Runtime.Serialization.DataMember(Name = "Bezeichnung", IsRequired = false, Order = 2)]
	public string Bezeichnung
	{
		get { return _Bezeichnung;} 
		set {
				// Uses string value equality, so setting an equal but separate string sends no
				// notification.
				if (_Bezeichnung != value)
				{
					SendPropertyChanging();
					_Bezeichnung = value;
					SendPropertyChanged("Bezeichnung");
				}
			}
	}
	#endregion
	
	//*************************************
	//Public methods
	//Public methods
	//*************************************
	/// <summary>
	/// Erstellt ein Kopie eines Benutzergruppe-Objektes.
	/// </summary>
	public Benutzergruppe Copy()
	{
		// Strings are immutable, so copying the reference gives an independent copy.
		return new Benutzergruppe
		{
			//Fields
			idx = this.idx,
			Bezeichnung = this.Bezeichnung
		};
	}
	/// <summary>
	/// Clone (interface ICloneable).
	/// </summary>
	/// <returns>Benutzergruppe</returns>
	public object Clone()
	{
		return Copy();
	}
	
	/// <summary>
	/// Vergleicht zwei Objekte (Benutzergruppe).
	/// </summary>
	/// <param name="obj">Benutzergruppe to check</param>
	public bool Equals(Benutzergruppe obj)
	{
		// obj must not be null, or this throws. Both the id and the name must match.
		if (obj.idx != this.idx) return false;
		// String comparison is by value and ordinal, so case differences count as unequal.
		if (obj.Bezeichnung != this.Bezeichnung) return false;
		return true;
	}
	/// <summary>
	/// Ausgabe der Eigenschaften im XML-Format.
	/// </summary>
	/// <returns>string</returns>
	public override string ToString()
	{
		System.Text.StringBuilder xml = new System.Text.StringBuilder();
		xml.AppendFormat("<idx>{0}</idx>{1}", this.idx.ToString(), System.Environment.NewLine);
		// A null Bezeichnung leaves its element out, while an empty one writes an empty element.
		// The text is not XML-escaped.
		if (this.Bezeichnung != null) xml.AppendFormat("<Bezeichnung>{0}</Bezeichnung>{1}", this.Bezeichnung.ToString(), System.Environment.NewLine);
		return xml.ToString();
	} //public override string ToString()
}
}
