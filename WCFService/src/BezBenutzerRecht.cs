namespace WCFService
{
/// <summary>
/// The contract name and namespace form the wire identity. Renaming either breaks existing clients.
/// </summary>
[System.Runtime.Serialization.DataContract(Namespace = "urn:Norderio.Sculpture", Name = "BezBenutzerRecht")]
public class BezBenutzerRecht : DataContractBase, System.ICloneable
{
	//*************************************
	//Fields (privat)
	//Fields (privat)
	//*************************************
	private System.Guid _idx;
	/// <summary>
	/// Id of the linked user.
	/// </summary>
	private System.Guid _BenutzerId;
	/// <summary>
	/// Id of the linked permission.
	/// </summary>
	private System.Guid _RechtId;
	
	//*************************************
	//Constructor
	//Constructor
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse BezBenutzerRecht zu Serialisierungszwecken.
	/// </summary>
	public BezBenutzerRecht() {} 
//*************************************
	//Constructor
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse BezBenutzerRecht.
	/// </summary>
	/// <param name="idx">muss angegeben werden!</param>
	/// <param name="benutzerid">muss angegeben werden!</param>
	/// <param name="rechtid">muss angegeben werden!</param>
	public BezBenutzerRecht(System.Guid idx, System.Guid benutzerid, System.Guid rechtid)
	{
		// Goes through the setters, so change notifications fire for each value that differs from
		// Guid.Empty.
		this.idx = idx;
		this.BenutzerId = benutzerid;
		this.RechtId = rechtid;
	}

	//*************************************
	//Create
	//Create
	//*************************************
	/// <summary>
	/// Erstellt eine neue Instanz der Klasse BezBenutzerRecht mit Parametern.
	/// </summary>
	/// <param name="idx">muss angegeben werden!</param>
	/// <param name="benutzerid">muss angegeben werden!</param>
	/// <param name="rechtid">muss angegeben werden!</param>
	public static BezBenutzerRecht CreateBezBenutzerRecht(System.Guid idx, System.Guid benutzerid, System.Guid rechtid)
	{
		// Same result as the three-argument constructor. Both must be kept in step when fields
		// change.
		return new BezBenutzerRecht { idx = idx, BenutzerId = benutzerid, RechtId = rechtid  };
	}
	
	//*************************************
	//Properties (Öffentliche Eigenschaften)
	//Properties (Public Property)
	//*************************************
	#region idx Property (BezBenutzerRecht)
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
					// The name passed must match the property name, or bound listeners miss the
					// update.
					SendPropertyChanged("idx");
				}
			}
	}
	#endregion
	#region BenutzerId Property (BezBenutzerRecht)
	/// <summary>
	///muss angegeben werden! 
	/// </summary>
	[System.Runtime.Serialization.DataMember(Name = "BenutzerId", IsRequired = false, Order = 2)]
	public System.Guid BenutzerId
	{
		get { return _BenutzerId;} 
		set {
				// An equal value is ignored, so no notification is sent for a set that changes
				// nothing.
				if (_BenutzerId != value)
				{
					SendPropertyChanging();
					_BenutzerId = value;
					// The name passed must match the property name, or bound listeners miss the
					// update.
					SendPropertyChanged("BenutzerId");
				}
			}
	}
	#endregion
	#region RechtId Property (BezBenutzerRecht)
	/// <summary>
	///muss angegeben werden! 
	/// </summary>
	[System.Runtime.Serialization.DataMember(Name = "RechtId", IsRequired = false, Order = 3)]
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
	
	//*************************************
	//Public methods
	//Public methods
	//*************************************
	/// <summary>
	/// Erstellt ein Kopie eines BezBenutzerRecht-Objektes.
	/// </summary>
	public BezBenutzerRecht Copy()
	{
		// All fields are Guids, so this copy shares no state with the source.
		return new BezBenutzerRecht
		{
			//Fields
			idx = this.idx,
			BenutzerId = this.BenutzerId,
			RechtId = this.RechtId
		};
	}
	/// <summary>
	/// Clone (interface ICloneable).
	/// </summary>
	/// <returns>BezBenutzerRecht</returns>
	public object Clone()
	{
		// Returns the same result as Copy, typed as object for ICloneable.
		return Copy();
	}
	
	/// <summary>
	/// Vergleicht zwei Objekte (BezBenutzerRecht).
	/// </summary>
	/// <param name="obj">BezBenutzerRecht to check</param>
	public bool Equals(BezBenutzerRecht obj)
	{
		// obj must not be null, or this throws. All three ids must match, including idx.
		if (obj.idx != this.idx) return false;
		if (obj.BenutzerId != this.BenutzerId) return false;
		if (obj.RechtId != this.RechtId) return false;
		return true;
	}
	/// <summary>
	/// Ausgabe der Eigenschaften im XML-Format.
	/// </summary>
	/// <returns>string</returns>
	public override string ToString()
	{
		System.Text.StringBuilder xml = new System.Text.StringBuilder();
		// The values are not XML-escaped. Each element is followed by a line break.
		xml.AppendFormat("<idx>{0}</idx>{1}", this.idx.ToString(), System.Environment.NewLine);
		xml.AppendFormat("<BenutzerId>{0}</BenutzerId>{1}", this.BenutzerId.ToString(), System.Environment.NewLine);
		xml.AppendFormat("<RechtId>{0}</RechtId>{1}", this.RechtId.ToString(), System.Environment.NewLine);
		return xml.ToString();
	} //public override string ToString()
}
}
