namespace WCFService
{
// -------------------------------------------------------------------------
/// <summary>
/// Diese Klasse enth&#228;lt und verwaltet DataContract und Entity Recht.
/// </summary>
public static class RechtTranslator
{
//Convert Entity to DataContract
/// <summary>
/// Liefert einen rechtContract Objekt auf Grund eines rechtEntity Objektes
/// </summary>
/// <param name="recht">Ein komplettes recht Entity</param>
/// <returns>recht im DataContract Format</returns>
public static Recht ToDataContract(Entities.Recht recht)
{
	//object initializer
	return new Recht{idx=recht.idx,Bezeichnung=recht.Bezeichnung,lesen=recht.lesen,schreiben=recht.schreiben,löschen=recht.löschen};
}

//Convert EntityList to DataContractList
/// <summary>
/// Liefert eine Liste von RechtContract Objekten auf Grund einer Liste von RechtEntity Objekten.
/// </summary>
/// <param name="rechtList">Ein Liste von kompletten Recht Entities</param>
/// <returns>recht im DataContract Format</returns>
public static System.Collections.Generic.List<Recht> ToDataContractList(System.Collections.Generic.List<Entities.Recht> rechtList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<Recht> dataList = new System.Collections.Generic.List<Recht>();
	// A null list or a null element throws, because ToDataContract reads its fields without a
	// check.
	foreach (var recht in rechtList)
	{
		dataList.Add(ToDataContract(recht));
	}
	return dataList;
}

//Convert DataContract to Entity
/// <summary>
/// Liefert einen rechtEntity Objekt auf Grund eines rechtContract Objektes.
/// </summary>
/// <param name="recht">Ein recht in DataContract Format</param>
/// <returns>Ein rechtEntity Objekt</returns>
public static Entities.Recht ToEntity(Recht recht)
{
	// All five fields are copied, including the three flags. A field added on either side must be
	// added in both directions.
	return new Entities.Recht{idx=recht.idx,Bezeichnung=recht.Bezeichnung,lesen=recht.lesen,schreiben=recht.schreiben,löschen=recht.löschen};
}

//Convert DataContractList to EntityList
/// <summary>
/// Liefert eine Liste von rechtEntity Objekten auf Grund einer Liste von rechtContract Objekten
/// </summary>
/// <param name="rechtList">Eine Liste von rechtContract Objekten (DataContract Format)</param>
/// <returns>Eine Liste von rechtEntity Objekten</returns>
public static System.Collections.Generic.List<Entities.Recht> ToEntityList(System.Collections.Generic.List<Recht> rechtList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<Entities.Recht> entityList = new System.Collections.Generic.List<Entities.Recht>();
	// A null list or a null element throws, because ToEntity reads its fields without a check.
	foreach (var recht in rechtList)
	{
		entityList.Add(ToEntity(recht));
	}
	return entityList;
}

}
}
