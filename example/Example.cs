/*
 * Builds a planning request with one day shift, the materials Bolt and Washer and two demands,
 * then runs it through an OptimizerCaller and prints the outcome. A NotSolved run prints the error
 * description and stops. Any other run prints shipments, plan performance, plan alerts and data
 * integrity alerts. A command-line argument replaces the material of the second demand, so a name
 * missing from the materials takes the alert path.
 */
#:project ../src/OptimizerController.csproj
using System;
using System.Collections;
using MideVio.Neo.ModelData;
using MideVio.Neo.OptimizerController;
using MideVio.Neo.SharedLibrary;

/// <summary>
/// Feeds a small plan to the optimizer as a request processor does and prints its results.
/// </summary>
public class Example
{
	public static void Main(string[] args)
	{
		OptimizerCaller caller = new OptimizerCaller();
		// The caller needs this context before RunOptimizer; the tests expect a
		// NullReferenceException without it.
		caller.ProcessorContextInfo = new InstanceContextInfo("Example");
		Hashtable shifts = new Hashtable();
		shifts["Day"] = new Shift(new DateTime(2026, 12, 14, 8, 0, 0), new DateTime(2026, 12, 14, 16, 0, 0));
		caller.Shifts = shifts;
		Hashtable materials = new Hashtable();
		materials["Bolt"] = "Bolt";
		materials["Washer"] = "Washer";
		caller.Materials = materials;
		caller.Demands = new Demand[] {new Demand("Bolt", 100), new Demand(args.Length > 0 ? args[0] : "Washer", 250)};

		OptimizationResultType result = caller.RunOptimizer(new Model());
		Console.WriteLine("Result: {0}", result);
		if (result == OptimizationResultType.NotSolved)
		{
			Console.WriteLine("Error: {0}", caller.ErrorDescription);
			return;
		}
		foreach (DemandShipment shipment in caller.GetDemandShipmentData())
			Console.WriteLine("Shipment: {0} {1}", shipment.Demand.Quantity, shipment.Demand.Material);
		foreach (PlanPerformance performance in caller.GetPlanPerformanceData())
			Console.WriteLine("Planned {0} of {1} demands", performance.PlannedDemands, performance.Demands);
		foreach (PlanAlert alert in caller.GetPlanAlertData())
			Console.WriteLine("Plan alert: {0}", alert.Message);
		foreach (DataIntegrityAlert alert in caller.GetDataIntegrityAlertData())
			Console.WriteLine("Integrity alert: {0}", alert.Message);
	}
}
