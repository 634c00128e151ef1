/*
 * Write operations for classificators, their rules, and masks with their patterns, each taking an
 * optional DbTransaction. Updates receive separate insert, update and delete sets rather than a
 * full replacement. Rules to delete are given as int ids, or, in SaveClassificationMasksPresence,
 * as tuples of a string and an id array.
 */
using Brivitro.Model.Data.Classificator;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Classificator
{
    public interface IClassificatorCommands
    {
        /// <summary>
        /// Each of the five field ids is nullable, so any of them may be left empty.
        /// </summary>
        void UpdateClassification(int classificationId, int? field1Id, int? field2Id, int? field3Id, int? field4Id, int? field5Id, DbTransaction transaction = null);
        void InsertClassificationMask(IClassificationMaskPattern[] maskPatterns, IClassificationRule[] rulesToInsert, DbTransaction transaction = null);
        void DeleteClassificationMask(string maskName, DbTransaction transaction = null);
        void SaveClassificationMasksPresence(string[] masksToDelete, IClassificationRule[] rulesToInsert, Tuple<string, int[]>[] rulesToDelete, DbTransaction transaction = null);
        void DeleteClassificator(int classificatorId, DbTransaction transaction = null);
        void SaveClassificator(IClassificatorModel classificatorModel, IClassificationRule[] rules, DbTransaction transaction = null);
        void UpdateClassificator(IClassificatorModel classificatorModel, IClassificationRule[] rulesToInsert, IClassificationRule[] rulesToUpdate, int[] rulesToDelete, DbTransaction transaction = null);
        /// <summary>
        /// The mask is located by originalMaskName while newMaskName is passed separately, and
        /// pattern changes arrive split into insert, delete and update sets.
        /// </summary>
        void UpdateClassificationMask(string originalMaskName, string newMaskName, IClassificationMaskPattern[] maskPatternsToInsert, int[] maskPatternsToDelete, IClassificationMaskPattern[] maskPatternsToUpdate, IClassificationRule[] rulesToInsert, int[] rulesToDelete, DbTransaction transaction = null);
        void SaveClassificatorProfilingDisabled(List<ClassificatorModel> classificatorCustomFields, DbTransaction transaction = null);
    }
}
