/*
 * Tests OptimizerCaller in three runs. The first plans, then fails on the same caller, then
 * clears. The second checks known errors that yield NotSolved with a description. The third checks
 * that other failures are logged and rethrown. Caller sets the context name and hands off to Fill,
 * which sets the shifts, the demands and a materials table holding only Bolt.
 */
using System;
using System.Collections;
using System.IO;
using MideVio.Neo.ModelData;
using MideVio.Neo.Optimization.Bridge;
using MideVio.Neo.Optimization.Exceptions;
using MideVio.Neo.OptimizerController;
using MideVio.Neo.SharedLibrary;
using Xunit;

public class OptimizerCallerTests
{
	static readonly Demand Bolt = new Demand("Bolt", 100);

	static Hashtable Shifts(params int[] startHours)
	{
		Hashtable shifts = new Hashtable();
		foreach (int hour in startHours)
			shifts[hour] = new Shift(new DateTime(2026, 12, 14, hour, 0, 0), new DateTime(2026, 12, 14, hour + 8, 0, 0));
		return shifts;
	}

	static OptimizerCaller Fill(OptimizerCaller caller, Hashtable shifts, params Demand[] demands)
	{
		Hashtable materials = new Hashtable();
		materials["Bolt"] = "Bolt";
		caller.Shifts = shifts;
		caller.Materials = materials;
		caller.Demands = demands;
		return caller;
	}

	static OptimizerCaller Caller(Hashtable shifts, params Demand[] demands)
	{
		OptimizerCaller caller = new OptimizerCaller();
		caller.ProcessorContextInfo = new InstanceContextInfo("TestInstance");
		return Fill(caller, shifts, demands);
	}

	[Fact]
	public void PlansReportsIntegrityAlertsKeepsEarlierResultsAndClears()
	{
		Demand more = new Demand("Bolt", 20);
		OptimizerCaller caller = Caller(Shifts(8), Bolt, more);
		caller.Suppliers = new Hashtable();
		Assert.Equal(OptimizationResultType.Optimal, caller.RunOptimizer(new Model()));
		Assert.Equal(new Demand[] {Bolt, more}, Array.ConvertAll(caller.GetDemandShipmentData(), s => s.Demand));
		Assert.Equal(new Demand[] {Bolt, more}, Array.ConvertAll(caller.GetScheduleData(), s => s.Demand));
		PlanPerformance performance = Assert.Single(caller.GetPlanPerformanceData());
		Assert.Equal(new int[] {2, 2}, new int[] {performance.PlannedDemands, performance.Demands});
		Assert.Empty(caller.GetDataIntegrityAlertData());
		// After a run, Suppliers is expected to read null even though an empty table was set.
		Assert.Null(caller.Suppliers);

		// Nut is not in the materials, so nothing is planned and the run is Infeasible, yet the
		// schedule from the earlier Optimal run is still expected.
		Assert.Equal(OptimizationResultType.Infeasible, Fill(caller, Shifts(8), new Demand("Nut", 5)).RunOptimizer(new Model()));
		Assert.Same(Bolt, caller.GetScheduleData()[0].Demand);
		Assert.Contains("Nut", Assert.Single(caller.GetDataIntegrityAlertData()).Message);

		caller.ClearObjects();
		// new object[7] holds seven nulls, so every result getter must return null after
		// ClearObjects.
		Assert.Equal(new object[7], new object[] {caller.GetScheduleData(), caller.GetMaterialRequirementData(), caller.GetStockForecastData(),
			caller.GetPlanAlertData(), caller.GetPlanPerformanceData(), caller.GetDemandShipmentData(), caller.GetDataIntegrityAlertData()});
	}

	[Fact]
	public void KnownErrorsGiveNotSolvedWithTheirDescription()
	{
		OptimizerCaller caller = Caller(Shifts(8), Bolt);
		Assert.Equal(OptimizationResultType.NotSolved, caller.RunOptimizer(null));
		// A known OptimizationException is described as its type, a dash and its message.
		Assert.Equal("ModelMissing - No model to solve.", caller.ErrorDescription);

		Assert.Equal(OptimizationResultType.NotSolved, Fill(caller, Shifts(8, 14), Bolt).RunOptimizer(new Model()));
		IOptimizer optimizer = OptimizerFactory.GetOptimizerInstance();
		optimizer.AddShifts(Shifts(8, 14));
		// The description of an overlap is expected to equal only the exception message, which a
		// fresh optimizer reproduces here.
		Assert.Equal(Assert.Throws<TimeOverlapException>(() => optimizer.Solve(new Model())).Message, caller.ErrorDescription);
	}

	[Fact]
	public void OtherFailuresAreLoggedAndRethrown()
	{
		Hashtable shifts = new Hashtable();
		// A string where a Shift is expected makes the cast fail, which is not a known error and
		// so must escape.
		shifts["Day"] = "08:00-16:00";
		string log = "NeoRequestProcessorLog.log";
		// Earlier log text is kept so that only the entry this run appends is searched for the
		// context name.
		string before = File.Exists(log) ? File.ReadAllText(log) : "";
		Assert.Throws<InvalidCastException>(() => Caller(shifts, Bolt).RunOptimizer(new Model()));
		Assert.Contains("TestInstance", File.ReadAllText(log).Substring(before.Length));

		OptimizerCaller unset = Fill(new OptimizerCaller(), shifts, Bolt);
		// Without ProcessorContextInfo, the run fails with a NullReferenceException whose message
		// names the caller type.
		Assert.Contains("OptimizerController.OptimizerCaller", Assert.Throws<NullReferenceException>(() => unset.RunOptimizer(new Model())).Message);
	}
}
