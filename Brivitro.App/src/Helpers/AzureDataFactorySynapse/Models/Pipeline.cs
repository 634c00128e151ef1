/*
 * Builds a flat model of a Data Factory or Synapse pipeline. The base Resource supplies the name,
 * folder, description and declared parameters. Each constructor then turns matching past runs into
 * RunEnvironment entries and flattens nested container activities into one Activity list. Run
 * environments are built first because every Activity is constructed with that list. Runs are
 * matched to the pipeline by Name, trimmed to a recent count and followed by a fixed constant-id
 * entry. Flattening drops ForEach, Until, Switch and IfCondition containers and renames their
 * inner activities in place with a "[Container]." prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
    public class Pipeline : Resource
    {
        /// <summary>
        /// Recent run environments for this pipeline, ending with the constant entry that
        /// GetRunEnvironments appends; the same list is handed to every Activity built in the
        /// constructors.
        /// </summary>
        List<RunEnvironment> RunEnvironments { get; set; } = new List<RunEnvironment>();

        /// <summary>
        /// Flattened activity list; stays empty when the resource has no activities.
        /// </summary>
        public List<Activity> Activities { get; private set; } = new List<Activity>();

        /// <summary>
        /// Assigned only by the Data Factory constructor; on the Synapse path it stays empty, and
        /// each run environment receives that empty list.
        /// </summary>
        List<Parameter>  GlobalParameters { get; set; } = new List<Parameter>();

        /// <summary>
        /// Synapse path: the base constructor has already set Name and Parameters before this body
        /// runs, and GetRunEnvironments relies on both to match runs and to build the constant
        /// entry.
        /// </summary>
        public Pipeline(Azure.Analytics.Synapse.Artifacts.Models.PipelineResource pipelineResource, IEnumerable<Dataset> datasets, IEnumerable<DataFlow> dataFlows, IEnumerable<PipelineRun> pipelineRuns, int numberOfRecentRuns) : base(pipelineResource)
        {
            RunEnvironments = GetRunEnvironments(pipelineRuns, numberOfRecentRuns).ToList();
            if (pipelineResource?.Activities != null)
            {
                // Each flattened activity gets the shared dataset, data flow and run-environment
                // lists; unlike the Data Factory path, the raw runs are not passed on.
                Activities = GetActivitiesFlatten(pipelineResource.Activities).Select(x => new Activity(x, datasets, dataFlows, RunEnvironments)).ToList();
            }
        }

        public Pipeline(PipelineResource pipelineResource, IEnumerable<Dataset> datasets, IEnumerable<DataFlow> dataFlows, IEnumerable<PipelineRun> pipelineRuns, IEnumerable<Parameter> globalParameters, int numberOfRecentRuns) : base(pipelineResource)
        {
            // Must come before the next line: GetRunEnvironments reads GlobalParameters, so
            // swapping the two would give every run environment an empty global list.
            GlobalParameters = globalParameters.ToList();
            RunEnvironments = GetRunEnvironments(pipelineRuns, numberOfRecentRuns).ToList();
            if (pipelineResource?.Activities != null)
            {
                // Here the flattened items are ActivityWithParentActivity wrappers, and the raw
                // pipeline runs are passed on alongside the run environments.
                Activities = GetActivitiesFlatten(pipelineResource.Activities).Select(x => new Activity(x, datasets, dataFlows, pipelineRuns, RunEnvironments)).ToList();
            }
        }

        /// <summary>
        /// Returns an empty list, without even the constant entry, when pipelineRuns is null;
        /// otherwise it returns the selected runs in input order followed by the constant entry.
        /// </summary>
        private IEnumerable<RunEnvironment> GetRunEnvironments(IEnumerable<PipelineRun> pipelineRuns, int numberOfRecentRuns)
        {
            var returnList = new List<RunEnvironment>();
            if (pipelineRuns == null)
            {
                return returnList;
            }

            // Exact, case-sensitive match of each run's pipeline name against this pipeline's
            // Name.
            var selectedByName = pipelineRuns.Where(x => x.Name.Equals(Name));

            // TakeLast keeps the last N in the order supplied, so which runs count as recent
            // depends on the caller's ordering. Example: 5 matching runs with numberOfRecentRuns 3
            // give runs 3, 4 and 5; with 0 the Count check passes and TakeLast(0) yields none.
            var selected = selectedByName.Count() > numberOfRecentRuns
               ? selectedByName.TakeLast(numberOfRecentRuns).ToList()
               : selectedByName.ToList();

            foreach (var pipelineRunWithActivityRuns in selected)
            {
                // Each selected run is combined with the pipeline's declared parameters and the
                // current GlobalParameters.
                var runEnvironment = GetRunEnvironment(pipelineRunWithActivityRuns, GlobalParameters);

                if (runEnvironment != null)
                {
                    returnList.Add(runEnvironment);
                }
            }

            // Always appended after the real runs, so 3 selected runs give 4 entries; it carries
            // the declared parameters with no arguments, no global parameters and no activity
            // runs.
            returnList.Add(new RunEnvironment("CONST_RUN_ID", Parameters, Array.Empty<Argument>(), null, null));

            return returnList;
        }

        /// <summary>
        /// Synapse flattening: a non-container activity is kept as is. ForEach and Until children
        /// are flattened recursively and prefixed, while Switch and IfCondition children are
        /// prefixed but not recursed into, so a container nested inside a branch is added whole.
        /// </summary>
        private IEnumerable<Azure.Analytics.Synapse.Artifacts.Models.Activity> GetActivitiesFlatten(IEnumerable<Azure.Analytics.Synapse.Artifacts.Models.Activity> activities)
        {
            var list = new List<Azure.Analytics.Synapse.Artifacts.Models.Activity>();
            if (activities == null)
            {
                return list;
            }

            foreach (var activity in activities)
            {
                // Container activities themselves never appear in the result, only their children.
                if (!(activity is Azure.Analytics.Synapse.Artifacts.Models.ForEachActivity) && !(activity is Azure.Analytics.Synapse.Artifacts.Models.UntilActivity) && !(activity is Azure.Analytics.Synapse.Artifacts.Models.SwitchActivity) && !(activity is Azure.Analytics.Synapse.Artifacts.Models.IfConditionActivity))
                {
                    list.Add(activity);
                }

                var forEachActivityInner = activity as Azure.Analytics.Synapse.Artifacts.Models.ForEachActivity;

                if (forEachActivityInner != null)
                {
                    // The continue only skips the remaining type checks, since an activity matches
                    // at most one container type.
                    if (forEachActivityInner.Activities == null)
                        continue;

                    // Prefixes stack through recursion: Outer containing Inner containing C yields
                    // [Inner].C first, then [Outer].[Inner].C. Names are changed on the activity
                    // objects themselves.
                    foreach (var activityInside in GetActivitiesFlatten(forEachActivityInner.Activities))
                    {
                        activityInside.Name = $"[{activity.Name}].{activityInside.Name}";
                        list.Add(activityInside);
                    }
                }

                var untilActivityInner = activity as Azure.Analytics.Synapse.Artifacts.Models.UntilActivity;

                if (untilActivityInner != null)
                {
                    if (untilActivityInner.Activities == null)
                        continue;

                    foreach (var activityInside in GetActivitiesFlatten(untilActivityInner.Activities))
                    {
                        activityInside.Name = $"[{activity.Name}].{activityInside.Name}";
                        list.Add(activityInside);
                    }
                }

                var switchActivityInner = activity as Azure.Analytics.Synapse.Artifacts.Models.SwitchActivity;

                if (switchActivityInner != null)
                {
                    // If either Cases or DefaultActivities is null, the whole Switch is dropped
                    // along with all its children.
                    if (switchActivityInner.Cases == null || switchActivityInner.DefaultActivities == null)
                        continue;

                    var switchDefaults = new List<Azure.Analytics.Synapse.Artifacts.Models.Activity>(switchActivityInner.DefaultActivities);
                    var cases = new List<Azure.Analytics.Synapse.Artifacts.Models.Activity>(switchActivityInner.Cases.SelectMany(el => el.Activities).ToList());

                    // Default activities come before case activities in the output.
                    foreach (var activityInside in switchDefaults.Concat(cases))
                    {
                        activityInside.Name = $"[{activity.Name}].{activityInside.Name}";
                        list.Add(activityInside);
                    }
                }

                var ifConditionActivity = activity as Azure.Analytics.Synapse.Artifacts.Models.IfConditionActivity;

                // Both branches must be non-null; otherwise the IfCondition and all its children
                // are dropped.
                if (ifConditionActivity != null && ifConditionActivity.IfTrueActivities != null && ifConditionActivity.IfFalseActivities != null)
                {
                    var ifTrueActivities = new List<Azure.Analytics.Synapse.Artifacts.Models.Activity>(ifConditionActivity.IfTrueActivities);
                    var ifFalseActivities = new List<Azure.Analytics.Synapse.Artifacts.Models.Activity>(ifConditionActivity.IfFalseActivities);

                    foreach (var activityInside in ifTrueActivities.Concat(ifFalseActivities))
                    {
                        activityInside.Name = $"[{activity.Name}].{activityInside.Name}";
                        list.Add(activityInside);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Data Factory flattening has the same shape as the Synapse overload, but each item is
        /// wrapped with its parent container, and null branch lists are handled more leniently.
        /// </summary>
        private IEnumerable<ActivityWithParentActivity> GetActivitiesFlatten(IEnumerable<Microsoft.Azure.Management.DataFactory.Models.Activity> activities)
        {
            var list = new List<ActivityWithParentActivity>();
            if (activities == null)
            {
                return list;
            }

            foreach (var activity in activities)
            {
                if (!(activity is Microsoft.Azure.Management.DataFactory.Models.ForEachActivity) && !(activity is Microsoft.Azure.Management.DataFactory.Models.UntilActivity) && !(activity is Microsoft.Azure.Management.DataFactory.Models.SwitchActivity) && !(activity is Microsoft.Azure.Management.DataFactory.Models.IfConditionActivity))
                {
                    // Top-level non-container activities get a null parent.
                    list.Add(new ActivityWithParentActivity(activity, null));
                }

                var forEachActivityInner = activity as Microsoft.Azure.Management.DataFactory.Models.ForEachActivity;

                if (forEachActivityInner != null)
                {
                    if (forEachActivityInner.Activities == null)
                        continue;

                    foreach (var activityInside in GetActivitiesFlatten(forEachActivityInner.Activities))
                    {
                        activityInside.Activity.Name = $"[{activity.Name}].{activityInside.Activity.Name}";
                        // This is reassigned at every level of recursion, so a deeply nested
                        // activity ends up with its outermost ForEach or Until as parent rather
                        // than its direct one.
                        activityInside.ParentActivity = activity;
                        list.Add(activityInside);
                    }
                }

                var untilActivityInner = activity as Microsoft.Azure.Management.DataFactory.Models.UntilActivity;

                if (untilActivityInner != null)
                {
                    if (untilActivityInner.Activities == null)
                        continue;

                    foreach (var activityInside in GetActivitiesFlatten(untilActivityInner.Activities))
                    {
                        activityInside.Activity.Name = $"[{activity.Name}].{activityInside.Activity.Name}";
                        activityInside.ParentActivity = activity;
                        list.Add(activityInside);
                    }
                }

                var switchActivityInner = activity as Microsoft.Azure.Management.DataFactory.Models.SwitchActivity;

                // The pattern match acts as the null check. Only a null Cases list drops the
                // Switch, and missing defaults count as empty.
                if (switchActivityInner is Microsoft.Azure.Management.DataFactory.Models.SwitchActivity switchActivity)
                {
                    if (switchActivity.Cases == null)
                        continue;

                    var switchDefaults = new List<Microsoft.Azure.Management.DataFactory.Models.Activity>(switchActivity.DefaultActivities ?? new List<Microsoft.Azure.Management.DataFactory.Models.Activity>());
                    var cases = new List<Microsoft.Azure.Management.DataFactory.Models.Activity>(switchActivity.Cases.SelectMany(el => el.Activities).ToList());

                    foreach (var activityInside in switchDefaults.Concat(cases))
                    {
                        activityInside.Name = $"[{activity.Name}].{activityInside.Name}";
                        // Switch children are wrapped with a null parent and are not flattened
                        // further.
                        list.Add(new ActivityWithParentActivity(activityInside, null));
                    }
                }

                var ifConditionActivity = activity as Microsoft.Azure.Management.DataFactory.Models.IfConditionActivity;

                // Only a null true branch drops the IfCondition; a null false branch is treated as
                // empty, and the children again get a null parent.
                if (ifConditionActivity != null && ifConditionActivity.IfTrueActivities != null)
                {
                    var ifTrueActivities = new List<Microsoft.Azure.Management.DataFactory.Models.Activity>(ifConditionActivity.IfTrueActivities);
                    var ifFalseActivities = new List<Microsoft.Azure.Management.DataFactory.Models.Activity>(ifConditionActivity.IfFalseActivities ?? new List<Microsoft.Azure.Management.DataFactory.Models.Activity>());

                    foreach (var activityInside in ifTrueActivities.Concat(ifFalseActivities))
                    {
                        activityInside.Name = $"[{activity.Name}].{activityInside.Name}";
                        list.Add(new ActivityWithParentActivity(activityInside, null));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Binds one stored run to this pipeline's declared Parameters, taking the run's arguments
        /// and activity runs as they are; it always returns a new instance.
        /// </summary>
        private RunEnvironment GetRunEnvironment(PipelineRun pipelineRun, List<Parameter> globalParameters = null)
        {
            return new RunEnvironment(pipelineRun.RunId, Parameters, pipelineRun.Arguments, globalParameters, pipelineRun.ActivityRuns);
        }


        /// <summary>
        /// Synapse helper: turns the run's Parameters into Arguments with the pipeline-parameter
        /// prefix and leaves global parameters and activity runs null.
        /// </summary>
        public RunEnvironment GetRunEnvironment(Azure.Analytics.Synapse.Artifacts.Models.PipelineRun pipelineRun)
        {
            var arguments = pipelineRun.Parameters.Select(x => new Argument("@pipeline().parameters.", x));

            return new RunEnvironment(pipelineRun.RunId, Parameters, arguments, null, null);
        }
    }
}
