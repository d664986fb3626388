namespace WCFService
{
/// <summary>
/// The contract name and namespace form the wire identity. Renaming either breaks existing clients.
/// </summary>
[System.Runtime.Serialization.DataContract(Namespace = "urn:Norderio.Sculpture", Name = "BezGruppeRecht")]
public class BezGruppeRecht : DataContractBase, System.ICloneable
{
	//*************************************
	//Fields (privat)
	//Fields (privat)
	//*************************************
	private System.Guid _idx;
	/// <summary>
	/// Id of the linked permission.
	/// </summary>
	private System.Guid _RechtId;
	/// <summary>
	/// Id of the linked user group.
	/// </summary>
	private System.Guid _BenutzergruppeId;
	
	//*************************************
	//Constructor
	//Constructor
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse BezGruppeRecht zu Serialisierungszwecken.
	/// </summary>
	public BezGruppeRecht() {} 
//*************************************
	//Constructor
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse BezGruppeRecht.
	/// </summary>
	/// <param name="idx">muss angegeben werden!</param>
	/// <param name="rechtid">muss angegeben werden!</param>
	/// <param name="benutzergruppeid">muss angegeben werden!</param>
	public BezGruppeRecht(System.Guid idx, System.Guid rechtid, System.Guid benutzergruppeid)
	{
		// Goes through the setters, so notifications fire only for values that differ from
		// Guid.Empty.
		this.idx = idx;
		this.RechtId = rechtid;
		this.BenutzergruppeId = benutzergruppeid;
	}

	//*************************************
	//Create
	//Create
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse BezGruppeRecht mit Parametern.
	/// </summary>
	/// <param name="idx">muss angegeben werden!</param>
	/// <param name="rechtid">muss angegeben werden!</param>
	/// <param name="benutzergruppeid">muss angegeben werden!</param>
	public static BezGruppeRecht CreateBezGruppeRecht(System.Guid idx, System.Guid rechtid, System.Guid benutzergruppeid)
	{
		// Same result as the three-argument constructor. Both must be kept in step when fields
		// change.
		return new BezGruppeRecht { idx = idx, RechtId = rechtid, BenutzergruppeId = benutzergruppeid  };
	}
	
	//*************************************
	//Properties (Öffentliche Eigenschaften)
	//Properties (Public Property)
	//*************************************
	#region idx Property (BezGruppeRecht)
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
					// Listeners rely on this order.
					SendPropertyChanging();
					_idx = value;
					SendPropertyChanged("idx");
				}
			}
	}
	#endregion
	#region RechtId Property (BezGruppeRecht)
	/// <summary>
	///muss angegeben werden! 
	/// </summary>
	[System.Runtime.Serialization.DataMember(Name = "RechtId", IsRequired = false, Order = 2)]
	public System.Guid RechtId
	{
		get { return _RechtId;} 
		set {
				// An equal value is ignored, so no notification is sent for a set that changes
				// nothing.
				if (_RechtId != value)
				{
					SendPropertyChanging();
					_RechtId = value;
					// The name passed must match the property name, or bound listeners miss the
					// update.
					SendPropertyChanged("RechtId");
				}
			}
	}
	#endregion
	#region BenutzergruppeId Property (BezGruppeRecht)
	/// <summary>
	///muss angegeben werden! 
	/// </summary>
	[System.Runtime.Serialization.DataMember(Name = "BenutzergruppeId", IsRequired = false, Order = 3)]
	public System.Guid BenutzergruppeId
	{
		get { return _BenutzergruppeId;} 
		set {
				// An equal value is ignored, so no notification is sent for a set that changes
				// nothing.
				if (_BenutzergruppeId != value)
				{
					SendPropertyChanging();
					_BenutzergruppeId = value;
					// The name passed must match the property name, or bound listeners miss the
					// update.
					SendPropertyChanged("BenutzergruppeId");
				}
			}
	}
	#endregion
	
	//*************************************
	//Public methods
	//Public methods
	//*************************************
	/// <summary>
	/// Erstellt ein Kopie eines BezGruppeRecht-Objektes.
	/// </summary>
	public BezGruppeRecht Copy()
	{
		// All fields are Guids, so this copy shares no state with the source.
		return new BezGruppeRecht
		{
			//Fields
			idx = this.idx,
			RechtId = this.RechtId,
			BenutzergruppeId = this.BenutzergruppeId
		};
	}
	/// <summary>
	/// Clone (interface ICloneable).
	/// </summary>
	/// <returns>BezGruppeRecht</returns>
	public object Clone()
	{
		// Returns the same result as Copy, typed as object for ICloneable.
		return Copy();
	}
	
	/// <summary>
	/// Vergleicht zwei Objekte (BezGruppeRecht).
	/// </summary>
	/// <param name="obj">BezGruppeRecht to check</param>
	public bool Equals(BezGruppeRecht obj)
	{
		// obj must not be null, or this throws. All three ids must match, including idx.
		if (obj.idx != this.idx) return false;
		if (obj.RechtId != this.RechtId) return false;
		if (obj.BenutzergruppeId != this.BenutzergruppeId) return false;
		return true;
	}
	/// <summary>
	/// Ausgabe der Eigenschaften im XML-Format.
	/// </summary>
	/// <returns>string</returns>
	public override string ToString()
	{
		System.Text.StringBuilder xml = new System.Text.StringBuilder();
		// The elements follow the DataMember order. Each one is followed by a line break.
		xml.AppendFormat("<idx>{0}</idx>{1}", this.idx.ToString(), System.Environment.NewLine);
		xml.AppendFormat("<RechtId>{0}</RechtId>{1}", this.RechtId.ToString(), System.Environment.NewLine);
		xml.AppendFormat("<BenutzergruppeId>{0}</BenutzergruppeId>{1}", this.BenutzergruppeId.ToString(), System.Environment.NewLine);
		return xml.ToString();
	} //public override string ToString()
}
}
