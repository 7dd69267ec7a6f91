using System;

namespace MideVio.Neo.ModelData
{
	/// <summary>
	/// Outcome of an optimization run.
	/// </summary>
	public enum OptimizationResultType
	{
		Optimal,
		Feasible,
		Infeasible,
		NotSolved
	}

	/// <summary>
	/// Model data that the optimizer solves.
	/// </summary>
	public class Model
	{
	}

	/// <summary>
	/// Working time from Start to End.
	/// </summary>
	public class Shift
	{
		private DateTime start;
		private DateTime end;

		public Shift(DateTime start, DateTime end)
		{
			this.start = start;
			this.end = end;
		}

		public DateTime Start
		{
			get {return start;}
		}

		public DateTime End
		{
			get {return end;}
		}
	}

	/// <summary>
	/// Quantity of a material that is asked for.
	/// </summary>
	public class Demand
	{
		private string material;
		private double quantity;

		public Demand(string material, double quantity)
		{
			this.material = material;
			this.quantity = quantity;
		}

		public string Material
		{
			get {return material;}
		}

		public double Quantity
		{
			get {return quantity;}
		}
	}

	/// <summary>
	/// Link between two locations.
	/// </summary>
	public class LocationLink
	{
	}

	/// <summary>
	/// Schedule entry of a planned demand.
	/// </summary>
	public class Schedule
	{
		private Demand demand;

		public Schedule(Demand demand)
		{
			this.demand = demand;
		}

		public Demand Demand
		{
			get {return demand;}
		}
	}

	/// <summary>
	/// Material requirement of a planned demand.
	/// </summary>
	public class MaterialRequirement
	{
		private Demand demand;

		public MaterialRequirement(Demand demand)
		{
			this.demand = demand;
		}

		public Demand Demand
		{
			get {return demand;}
		}
	}

	/// <summary>
	/// Stock forecast of a planned demand.
	/// </summary>
	public class StockForecast
	{
		private Demand demand;

		public StockForecast(Demand demand)
		{
			this.demand = demand;
		}

		public Demand Demand
		{
			get {return demand;}
		}
	}

	/// <summary>
	/// Shipment of a planned demand.
	/// </summary>
	public class DemandShipment
	{
		private Demand demand;

		public DemandShipment(Demand demand)
		{
			this.demand = demand;
		}

		public Demand Demand
		{
			get {return demand;}
		}
	}

	/// <summary>
	/// Alert raised while planning.
	/// </summary>
	public class PlanAlert
	{
		private string message;

		public PlanAlert(string message)
		{
			this.message = message;
		}

		public string Message
		{
			get {return message;}
		}
	}

	/// <summary>
	/// Alert on a fault in the input data.
	/// </summary>
	public class DataIntegrityAlert
	{
		private string message;

		public DataIntegrityAlert(string message)
		{
			this.message = message;
		}

		public string Message
		{
			get {return message;}
		}
	}

	/// <summary>
	/// How many of all demands a run planned.
	/// </summary>
	public class PlanPerformance
	{
		private int plannedDemands;
		private int demands;

		public PlanPerformance(int plannedDemands, int demands)
		{
			this.plannedDemands = plannedDemands;
			this.demands = demands;
		}

		public int PlannedDemands
		{
			get {return plannedDemands;}
		}

		public int Demands
		{
			get {return demands;}
		}
	}
}
