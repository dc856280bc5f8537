// Short names that files outside app.AI use for the common AI namespaces, the move info of
// CommonGoal.MoveToTarget, and the path query callbacks of AINavigationHelper.
global using CommonEvaluator = app.AI.CommonEvaluator;
global using CommonGoal = app.AI.CommonGoal;
global using MoveInfo = app.AI.CommonGoal.MoveToTarget.MoveInfo;
global using QueryFinished = System.Action<via.navigation.PathQueryReport>;
global using QueryReport = System.Action<via.navigation.PathQueryReport>;
