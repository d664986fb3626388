namespace WCFService
{
/// <summary>
/// The contract name and namespace form the wire identity. Renaming either breaks existing clients.
/// </summary>
[System.Runtime.Serialization.DataContract(Namespace = "urn:Norderio.Sculpture", Name = "Recht")]
public class Recht : DataContractBase, System.ICloneable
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
	/// <summary>
	/// The three flags default to false on a new or deserialized object when no value is sent.
	/// </summary>
	private bool _lesen;
	private bool _schreiben;
	private bool _löschen;
	
	//*************************************
	//Constructor
	//Constructor
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse Recht zu Serialisierungszwecken.
	/// </summary>
	public Recht() {} 
//*************************************
	//Constructor
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse Recht.
	/// </summary>
	/// <param name="idx">muss angegeben werden!</param>
	/// <param name="bezeichnung">muss angegeben werden!</param>
	/// <param name="lesen">muss angegeben werden!</param>
	/// <param name="schreiben">muss angegeben werden!</param>
	/// <param name="löschen">muss angegeben werden!</param>
	public Recht(System.Guid idx, string bezeichnung, bool lesen, bool schreiben, bool löschen)
	{
		// Goes through the setters, so notifications fire only for values that differ from the
		// defaults.
		this.idx = idx;
		this.Bezeichnung = bezeichnung;
		this.lesen = lesen;
		this.schreiben = schreiben;
		this.löschen = löschen;
	}

	//*************************************
	//Create
	//Create
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse Recht mit Parametern.
	/// </summary>
	/// <param name="idx">muss angegeben werden!</param>
	/// <param name="bezeichnung">muss angegeben werden!</param>
	/// <param name="lesen">muss angegeben werden!</param>
	/// <param name="schreiben">muss angegeben werden!</param>
	/// <param name="löschen">muss angegeben werden!</param>
	public static Recht CreateRecht(System.Guid idx, string bezeichnung, bool lesen, bool schreiben, bool löschen)
	{
		// Same result as the five-argument constructor. Both must be kept in step when fields
		// change.
		return new Recht { idx = idx, Bezeichnung = bezeichnung, lesen = lesen, schreiben = schreiben, löschen = löschen  };
	}
	
	//*************************************
	//Properties (Öffentliche Eigenschaften)
	//Properties (Public Property)
	//*************************************
	#region idx Property (Recht)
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
	#region Bezeichnung Property (Recht)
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
	#region lesen Property (Recht)
	/// <summary>
	///muss angegeben werden! 
	/// </summary>
	[System.Runtime.Serialization.DataMember(Name = "lesen", IsRequired = false, Order = 3)]
	public bool lesen
	{
		get { return _lesen;} 
		set {
				// An equal value is ignored, so no notification is sent for a set that changes
				// nothing.
				if (_lesen != value)
				{
					SendPropertyChanging();
					_lesen = value;
					SendPropertyChanged("lesen");
				}
			}
	}
	#endregion
	#region schreiben Property (Recht)
	/// <summary>
	///muss angegeben werden! 
	/// </summary>
	[System.Runtime.Serialization.DataMember(Name = "schreiben", IsRequired = false, Order = 4)]
	public bool schreiben
	{
		get { return _schreiben;} 
		set {
				// An equal value is ignored, so no notification is sent for a set that changes
				// nothing.
				if (_schreiben != value)
				{
					SendPropertyChanging();
					_schreiben = value;
					SendPropertyChanged("schreiben");
				}
			}
	}
	#endregion
	#region löschen Property (Recht)
	/// <summary>
	///muss angegeben werden! 
	/// </summary>
	[System.Runtime.Serialization.DataMember(Name = "löschen", IsRequired = false, Order = 5)]
	public bool löschen
	{
		get { return _löschen;} 
		set {
				// An equal value is ignored, so no notification is sent for a set that changes
				// nothing.
				if (_löschen != value)
				{
					SendPropertyChanging();
					_löschen = value;
					// The name passed must match the property name, including the umlaut, or
					// listeners miss the update.
					SendPropertyChanged("löschen");
				}
			}
	}
	#endregion
	
	//*************************************
	//Public methods
	//Public methods
	//*************************************
	/// <summary>
	/// Erstellt ein Kopie eines Recht-Objektes.
	/// </summary>
	public Recht Copy()
	{
		// Strings are immutable and the other fields are values, so the copy shares no changeable
		// state.
		return new Recht
		{
			//Fields
			idx = this.idx,
			Bezeichnung = this.Bezeichnung,
			lesen = this.lesen,
			schreiben = this.schreiben,
			löschen = this.löschen
		};
	}
	/// <summary>
	/// Clone (interface ICloneable).
	/// </summary>
	/// <returns>Recht</returns>
	public object Clone()
	{
		return Copy();
	}
	
	/// <summary>
	/// Vergleicht zwei Objekte (Recht).
	/// </summary>
	/// <param name="obj">Recht to check</param>
	public bool Equals(Recht obj)
	{
		// obj must not be null, or this throws. Every field, idx included, must match.
		if (obj.idx != this.idx) return false;
		// String comparison is by value and ordinal, so case differences count as unequal.
		if (obj.Bezeichnung != this.Bezeichnung) return false;
		if (obj.lesen != this.lesen) return false;
		if (obj.schreiben != this.schreiben) return false;
		if (obj.löschen != this.löschen) return false;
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
		if (this.Bezeichnung != null) xml.AppendFormat("<Bezeichnung>{0}</Bezeichnung>{1}", this.Bezeichnung.ToString(), System.Environment.NewLine);
		// Booleans print as True or False.
		xml.AppendFormat("<lesen>{0}</lesen>{1}", this.lesen.ToString(), System.Environment.NewLine);
		xml.AppendFormat("<schreiben>{0}</schreiben>{1}", this.schreiben.ToString(), System.Environment.NewLine);
		xml.AppendFormat("<löschen>{0}</löschen>{1}", this.löschen.ToString(), System.Environment.NewLine);
		return xml.ToString();
	} //public override string ToString()
}
}
