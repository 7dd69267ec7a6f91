/*
 * Defines the optimizer contract. The Add methods hand over planning tables, Solve runs on a Model
 * and reports how far the plan succeeded, the Get methods return the results, and Close ends use.
 * OptimizerFactory builds the implementation.
 */
using System;
using System.Collections;
using MideVio.Neo.ModelData;

namespace MideVio.Neo.Optimization.Bridge
{
	/// <summary>
	/// Optimization engine that takes the planning data, solves a model and returns its results.
	/// </summary>
	public interface IOptimizer
	{
		void AddShifts(Hashtable shifts);
		void AddOffTimeCalendars(Hashtable calendars);
		void AddWorkstations(Hashtable workstations);
		void AddResources(Hashtable resources);
		void AddRoutes(Hashtable routes);
		void AddOperations(Hashtable operations);
		void AddMaterials(Hashtable materials);
		void AddCustomer(Hashtable customers);
		void AddSuppliers(Hashtable suppliers);
		void AddInterLocationalLink(LocationLink[] locationLinks);
		void AddPlannedProductionOrders(Hashtable productionOrders);
		void AddDemands(Demand[] demands);
		OptimizationResultType Solve(Model model);
		Schedule[] GetSchedule();
		MaterialRequirement[] GetMaterialRequirement();
		StockForecast[] GetStockForecast();
		PlanAlert[] GetPlanAlerts();
		PlanPerformance[] GetSchedulePerformance();
		DemandShipment[] GetShipments();
		DataIntegrityAlert[] GetDataIntegrityAlerts();
		void Close();
	}

	/// <summary>
	/// Creates optimizer instances.
	/// </summary>
	public class OptimizerFactory
	{
		public static IOptimizer GetOptimizerInstance()
		{
			// Each call returns a new Optimizer, so two instances share no loaded tables or
			// results.
			return new Optimizer();
		}
	}
}
