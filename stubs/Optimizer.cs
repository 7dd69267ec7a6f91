// Stand-in for the optimization engine, which is not in this repository and is not rebuilt here.
// It plans each demand whose material is in the Materials table and alerts on the others; it plans
// no capacity, calendars, routes, suppliers, production orders or transport.
using System;
using System.Collections;
using MideVio.Neo.ModelData;
using MideVio.Neo.Optimization.Exceptions;

namespace MideVio.Neo.Optimization.Bridge
{
	/// <summary>
	/// Plain stand-in for the optimization engine.
	/// </summary>
	public class Optimizer : IOptimizer
	{
		private Hashtable shifts;
		private Hashtable materials;
		private Demand[] demands;
		private Schedule[] schedule;
		private MaterialRequirement[] materialRequirement;
		private StockForecast[] stockForecast;
		private DemandShipment[] shipments;
		private PlanAlert[] planAlerts;
		private DataIntegrityAlert[] dataIntegrityAlerts;
		private PlanPerformance[] performance;

		public void AddShifts(Hashtable shifts)
		{
			this.shifts = shifts;
		}

		public void AddMaterials(Hashtable materials)
		{
			this.materials = materials;
		}

		public void AddDemands(Demand[] demands)
		{
			this.demands = demands;
		}

		public void AddOffTimeCalendars(Hashtable calendars) {}
		public void AddWorkstations(Hashtable workstations) {}
		public void AddResources(Hashtable resources) {}
		public void AddRoutes(Hashtable routes) {}
		public void AddOperations(Hashtable operations) {}
		public void AddCustomer(Hashtable customers) {}
		public void AddSuppliers(Hashtable suppliers) {}
		public void AddInterLocationalLink(LocationLink[] locationLinks) {}
		public void AddPlannedProductionOrders(Hashtable productionOrders) {}

		public OptimizationResultType Solve(Model model)
		{
			if (model == null)
				throw new OptimizationException(OptimizationExceptionType.ModelMissing, "No model to solve.");

			Shift[] shiftList = new Shift[shifts.Count];
			shifts.Values.CopyTo(shiftList, 0);
			for (int i = 0; i < shiftList.Length; i++)
				for (int j = i + 1; j < shiftList.Length; j++)
					if (shiftList[i].Start < shiftList[j].End && shiftList[j].Start < shiftList[i].End)
						throw new TimeOverlapException(string.Format("Shift {0} - {1} overlaps shift {2} - {3}.",
							shiftList[i].Start, shiftList[i].End, shiftList[j].Start, shiftList[j].End));

			ArrayList planned = new ArrayList();
			ArrayList alerts = new ArrayList();
			ArrayList integrityAlerts = new ArrayList();
			foreach (Demand demand in demands)
			{
				if (materials.ContainsKey(demand.Material))
				{
					planned.Add(demand);
					continue;
				}
				alerts.Add(new PlanAlert(string.Format("Demand for material {0} is not planned.", demand.Material)));
				integrityAlerts.Add(new DataIntegrityAlert(string.Format("Material {0} is not in the materials.", demand.Material)));
			}

			schedule = new Schedule[planned.Count];
			materialRequirement = new MaterialRequirement[planned.Count];
			stockForecast = new StockForecast[planned.Count];
			shipments = new DemandShipment[planned.Count];
			for (int i = 0; i < planned.Count; i++)
			{
				Demand demand = (Demand)planned[i];
				schedule[i] = new Schedule(demand);
				materialRequirement[i] = new MaterialRequirement(demand);
				stockForecast[i] = new StockForecast(demand);
				shipments[i] = new DemandShipment(demand);
			}
			planAlerts = (PlanAlert[])alerts.ToArray(typeof(PlanAlert));
			dataIntegrityAlerts = (DataIntegrityAlert[])integrityAlerts.ToArray(typeof(DataIntegrityAlert));
			performance = new PlanPerformance[] {new PlanPerformance(planned.Count, demands.Length)};

			if (planned.Count == demands.Length)
				return OptimizationResultType.Optimal;
			if (planned.Count > 0)
				return OptimizationResultType.Feasible;
			return OptimizationResultType.Infeasible;
		}

		public Schedule[] GetSchedule()
		{
			return schedule;
		}

		public MaterialRequirement[] GetMaterialRequirement()
		{
			return materialRequirement;
		}

		public StockForecast[] GetStockForecast()
		{
			return stockForecast;
		}

		public PlanAlert[] GetPlanAlerts()
		{
			return planAlerts;
		}

		public PlanPerformance[] GetSchedulePerformance()
		{
			return performance;
		}

		public DemandShipment[] GetShipments()
		{
			return shipments;
		}

		public DataIntegrityAlert[] GetDataIntegrityAlerts()
		{
			return dataIntegrityAlerts;
		}

		public void Close()
		{
		}
	}
}
