using System;
using System.Collections;
using MideVio.Neo.ModelData;
using MideVio.Neo.Optimization.Exceptions;
using MideVio.Neo.Optimization.Bridge;
using MideVio.Neo.SharedLibrary;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MideVio.Neo.OptimizerController
{
	/// <summary>
	/// Provides optimizer calling from IRequestProcessor object. 
	/// Handles optimizer object and all input properties.
	/// </summary>
	public class OptimizerCaller
	{
		private string errorDescription;
		private InstanceContextInfo processorContextInfo;
		private Hashtable customers;
		private Demand[] demands;
		private Hashtable suppliers;
		private Hashtable materials;
		private Hashtable calenders;
		private Hashtable operations;
		private Hashtable routes;
		private Hashtable productionOrders;
		private LocationLink[] locationLinks;
		private Hashtable resources;
		private Hashtable shifts;
		private Hashtable workstations;
		private Schedule[] scheduleData;
		private MaterialRequirement[] materialRequirementData;
		private StockForecast[] stockForecastData;
		private PlanAlert[] planAlertData;
		private PlanPerformance[] planPerformanceData;
		private DemandShipment[] demandShipmentData;
		private DataIntegrityAlert[] dataIntegrityAlertData;

		/// <summary>
		/// Empty constructor
		/// </summary>
		public OptimizerCaller()
		{
			errorDescription = "";
		}

		/// <summary>
		/// InstanceContextInfo from IRequestProcessor Object 
		/// </summary>
		public InstanceContextInfo ProcessorContextInfo
		{
			get 
			{
				// Access fails fast with a message instead of handing back null to the logging
				// call.
				if (processorContextInfo == null)
					throw new NullReferenceException(StringResources.NeoModelDataBuilderXML_ModelDataBuilder_ContextInfoNotInitialized("OptimizerController.OptimizerCaller"));
				return processorContextInfo;
			}

			set {processorContextInfo = value;}
		}

		/// <summary>
		/// Returns Optimizer Error Description
		/// </summary>
		public string ErrorDescription
		{
			// This is set only when a run fails with a known optimizer error. Neither a later run
			// nor ClearObjects resets it.
			get {return errorDescription;}
		}

		/// <summary>
		/// Assigns Hashtable for all customers. (Write Only).
		/// </summary>
		public Hashtable Customers
		{
			set {customers = value;}
		}

		/// <summary>
		/// Assigns Demands for optimizer schedule and inventory calculation. (Write Only)
		/// </summary>
		public Demand[] Demands
		{
			set {demands = value;}
		}


		/// <summary>
		/// Gets or sets Hashtable for all suppliers.
		/// </summary>
		public Hashtable Suppliers
		{
			// This is the only readable input. It returns null after any run, because inputs are
			// cleared then.
			get {return suppliers;}
			set {suppliers = value;}
		}

		/// <summary>
		/// Assigns Hashtable for all materials. (Write Only).
		/// </summary>
		public Hashtable Materials
		{
			set {materials = value;}
		}

		/// <summary>
		/// Assigns Hashtable for all calenders. (Write Only).
		/// </summary>
		public Hashtable Calenders
		{
			set {calenders = value;}
		}

		/// <summary>
		/// Assigns Hashtable for all operations. (Write Only).
		/// </summary>
		public Hashtable Operations
		{
			set {operations = value;}
		}

		/// <summary>
		/// Assigns Hashtable for all routes. (Write Only).
		/// </summary>
		public Hashtable Routes
		{
			set {routes = value;}
		}

		/// <summary>
		/// Assigns Hashtable for all production orders. (Write Only).
		/// </summary>
		public Hashtable ProductionOrders
		{
			set {productionOrders = value;}
		}

		/// <summary>
		/// Assigns array of all location links. (Write Only).
		/// </summary>
		public LocationLink[] LocationLinks
		{
			set {locationLinks = value;}
		}

		/// <summary>
		/// Assigns Hashtable for all resources. (Write Only).
		/// </summary>
		public Hashtable Resources
		{
			set {resources = value;}
		}

		/// <summary>
		/// Assigns Hashtable for all shifts. (Write Only).
		/// </summary>
		public Hashtable Shifts
		{
			set {shifts = value;}
		}

		/// <summary>
		/// Assigns Hashtable for all work stations. (Write Only).
		/// </summary>
		public Hashtable Workstations
		{
			set {workstations = value;}
		}

		/// <summary>
		/// Returns Schedule Data from optimizer.
		/// </summary>
		/// <returns>Schedule objects array.</returns>
		public Schedule[] GetScheduleData()
		{
			// This is null before the first Optimal or Feasible run and after ClearObjects. The
			// other result getters behave the same way.
			return scheduleData;
		}

		/// <summary>
		/// Returns MaterialRequirement Data from optimizer.
		/// </summary>
		/// <returns>MaterialRequirement objects array.</returns>
		public MaterialRequirement[] GetMaterialRequirementData()
		{
			return materialRequirementData;
		}

		/// <summary>
		/// Returns StockForeacst Data from optimizer.
		/// </summary>
		/// <returns>StockForeacst objects array.</returns>
		public StockForecast[] GetStockForecastData()
		{
			return stockForecastData;
		}

		/// <summary>
		/// Returns PlanAlert Data from optimizer.
		/// </summary>
		/// <returns>PlanAlert objects array.</returns>
		public PlanAlert[] GetPlanAlertData()
		{
			return planAlertData;
		}

		/// <summary>
		/// Returns PlanerformanceData from optimizer.
		/// </summary>
		/// <returns>PlanerformanceData objects array.</returns>
		public PlanPerformance[] GetPlanPerformanceData()
		{
			return planPerformanceData;
		}

		/// <summary>
		/// Returns DemandShipment Data from optimizer.
		/// </summary>
		/// <returns>DemandShipment objects array.</returns>
		public DemandShipment[] GetDemandShipmentData()
		{
			return demandShipmentData;
		}


		/// <summary>
		/// Returns DataIntegrityAlert Data from optimizer.
		/// </summary>
		/// <returns>DataIntegrityAlert objects array.</returns>
		public DataIntegrityAlert[] GetDataIntegrityAlertData()
		{
			// Unlike the other results, this is refreshed by every run that reaches the end of
			// Solve.
			return dataIntegrityAlertData;
		}

		/// <summary>
		/// Empty output and input objects created from optimizer.
		/// </summary>
		public void ClearObjects()
		{
			// This does not touch errorDescription.
			ClearInputObjects();
			ClearOutputObjects();
		}

		public Boolean CheckConsistency()
		{
            return true;
		}

		/// <summary>
		/// Calls optimizer solve method and passes results to their referances.
		/// </summary>
		/// <param name="model">Optimizing using model data</param>
		/// <returns>ModelData.OptimizationResultType</returns>
		public OptimizationResultType RunOptimizer(Model model)
		{
            OptimizationResultType result;

			IOptimizer optimizer = null;
			try
			{
				// If this throws, optimizer stays null and the general catch logs and rethrows.
				optimizer = OptimizerFactory.GetOptimizerInstance();

				optimizer.AddShifts(shifts);
				optimizer.AddOffTimeCalendars(calenders);
				optimizer.AddWorkstations(workstations);
				optimizer.AddResources(resources);
				optimizer.AddRoutes(routes);
				optimizer.AddOperations(operations);
				optimizer.AddMaterials(materials);
				optimizer.AddCustomer(customers);
				optimizer.AddSuppliers(suppliers);
				optimizer.AddInterLocationalLink(locationLinks);
				optimizer.AddPlannedProductionOrders(productionOrders);
				optimizer.AddDemands(demands);

				result = optimizer.Solve(model);

				// Results are stored only for an Optimal or Feasible outcome. For any other
				// outcome, arrays from an earlier run stay in place until ClearObjects is called.
				if (result == OptimizationResultType.Optimal || result == OptimizationResultType.Feasible)
				{
					scheduleData = optimizer.GetSchedule();
					materialRequirementData = optimizer.GetMaterialRequirement();
					stockForecastData = optimizer.GetStockForecast();
					planAlertData = optimizer.GetPlanAlerts();
					planPerformanceData = optimizer.GetSchedulePerformance();
					demandShipmentData = optimizer.GetShipments();
				}
				// Integrity alerts are read whatever the outcome, since they describe problems in
				// the input data itself.
				dataIntegrityAlertData = optimizer.GetDataIntegrityAlerts();
			}
			catch (OptimizationException ex)
			{
				errorDescription = string.Format("{0} - {1}",ex.Type,ex.Message);
				result = OptimizationResultType.NotSolved;
			}
			catch (TimeOverlapException ex)
			{
				errorDescription = ex.Message;
				result = OptimizationResultType.NotSolved;
			}
			catch (Exception ex)
			{
				// ProcessorContextInfo must be set before a run that can fail this way, because
				// its getter throws when it is unset.
				Common.WriteLog(ProcessorContextInfo, StringResources.OptimizerController_OptimizerCaller_OptimizationRunErrorLogMsg(ex.ToString()), 
					"NeoRequestProcessorLog", 0, 0, Severity.Error, string.Empty, null );
				// A bare throw rethrows the original exception with its stack trace, after it has
				// been logged.
				throw;
			}
			finally 
			{
				// The optimizer is still null if the factory call failed, so there is nothing to
				// close.
				if (optimizer != null)
					optimizer.Close();
				optimizer = null;
				// Inputs are dropped after every run, whatever the outcome, so all input setters
				// must be called again before the next run.
				ClearInputObjects();
			}

			return result;
		}

		private void ClearInputObjects()
		{
			this.customers = null;
			this.demands = null;
			this.suppliers = null;
			this.materials = null;
			this.calenders = null;
			this.operations = null;
			this.routes = null;
			this.productionOrders = null;
			this.locationLinks = null;
			this.resources = null;
			this.shifts = null;
			this.workstations = null;
		}

		private void ClearOutputObjects()
		{
			this.scheduleData = null;
			this.materialRequirementData = null;
			this.stockForecastData = null;
			this.planAlertData = null;
			this.planPerformanceData = null;
			this.demandShipmentData = null;
            this.dataIntegrityAlertData = null;
		}
	}
}
