/*
 * Declares the WCF operations for rights in the same shape as the user group contract: GetAll,
 * GetById and Find read, and Insert, Update and Delete write.
 */
namespace WCFService
{
[System.ServiceModel.ServiceContract(
	Namespace="urn:Norderio.Sculpture")
	]
public interface IRechtService
{
	[System.ServiceModel.OperationContract]
	Rechts GetAll();
		
	[System.ServiceModel.OperationContract]
	Recht GetById(System.Guid idx);
	
	[System.ServiceModel.OperationContract]
	Rechts Find(string conditionstring);

	/// <summary>
	/// As in the group contract, only the writes list DbException as a fault contract.
	/// </summary>
	[System.ServiceModel.OperationContract, System.ServiceModel.FaultContract(typeof(DbException))]
	void Insert(Recht recht);

	[System.ServiceModel.OperationContract, System.ServiceModel.FaultContract(typeof(DbException))]
	void Update(Recht recht);
	
	[System.ServiceModel.OperationContract, System.ServiceModel.FaultContract(typeof(DbException))]
	void Delete(Recht recht);
}
}
