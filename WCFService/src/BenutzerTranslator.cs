namespace WCFService
{
// -------------------------------------------------------------------------
/// <summary>
/// Diese Klasse enth&#228;lt und verwaltet DataContract und Entity Benutzer.
/// </summary>
public static class BenutzerTranslator
{
//Convert Entity to DataContract
/// <summary>
/// Liefert einen benutzerContract Objekt auf Grund eines benutzerEntity Objektes
/// </summary>
/// <param name="benutzer">Ein komplettes benutzer Entity</param>
/// <returns>benutzer im DataContract Format</returns>
public static Benutzer ToDataContract(Entities.Benutzer benutzer)
{
	//object initializer
	return new Benutzer{idx=benutzer.idx,PersNr=benutzer.PersNr,Name=benutzer.Name,Vorname=benutzer.Vorname,Login=benutzer.Login,Password=benutzer.Password};
}

//Convert EntityList to DataContractList
/// <summary>
/// Liefert eine Liste von BenutzerContract Objekten auf Grund einer Liste von BenutzerEntity Objekten.
/// </summary>
/// <param name="benutzerList">Ein Liste von kompletten Benutzer Entities</param>
/// <returns>benutzer im DataContract Format</returns>
public static System.Collections.Generic.List<Benutzer> ToDataContractList(System.Collections.Generic.List<Entities.Benutzer> benutzerList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<Benutzer> dataList = new System.Collections.Generic.List<Benutzer>();
	// A null list or a null element throws, because ToDataContract reads its fields without a
	// check.
	foreach (var benutzer in benutzerList)
	{
		// Each element is converted on its own, so the result holds new contract objects.
		dataList.Add(ToDataContract(benutzer));
	}
	return dataList;
}

//Convert DataContract to Entity
/// <summary>
/// Liefert einen benutzerEntity Objekt auf Grund eines benutzerContract Objektes.
/// </summary>
/// <param name="benutzer">Ein benutzer in DataContract Format</param>
/// <returns>Ein benutzerEntity Objekt</returns>
public static Entities.Benutzer ToEntity(Benutzer benutzer)
{
	// All six fields are copied as they are, with no transformation in either direction.
	return new Entities.Benutzer{idx=benutzer.idx,PersNr=benutzer.PersNr,Name=benutzer.Name,Vorname=benutzer.Vorname,Login=benutzer.Login,Password=benutzer.Password};
}

//Convert DataContractList to EntityList
/// <summary>
/// Liefert eine Liste von benutzerEntity Objekten auf Grund einer Liste von benutzerContract Objekten
/// </summary>
/// <param name="benutzerList">Eine Liste von benutzerContract Objekten (DataContract Format)</param>
/// <returns>Eine Liste von benutzerEntity Objekten</returns>
public static System.Collections.Generic.List<Entities.Benutzer> ToEntityList(System.Collections.Generic.List<Benutzer> benutzerList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<Entities.Benutzer> entityList = new System.Collections.Generic.List<Entities.Benutzer>();
	// A null list or a null element throws, because ToEntity reads its fields without a check.
	foreach (var benutzer in benutzerList)
	{
		// Each element is converted on its own, so the result holds new entity objects.
		entityList.Add(ToEntity(benutzer));
	}
	return entityList;
}

}
}
