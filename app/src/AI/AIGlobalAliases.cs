// Short names that files outside app.AI use for the common AI namespaces, the move info of
// CommonGoal.MoveToTarget, and the path query callback of via.navigation.
global using CommonEvaluator = app.AI.CommonEvaluator;
global using CommonGoal = app.AI.CommonGoal;
global using MoveInfo = app.AI.CommonGoal.MoveToTarget.MoveInfo;
global using QueryReport = via.navigation.QueryFinished;
