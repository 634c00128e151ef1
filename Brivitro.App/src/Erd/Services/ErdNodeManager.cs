/*
 * Saves diagram nodes and their links to columns through a unit of work, mapping diagram Node
 * objects to ErdNodes entities. InsertOrUpdateNode splits the nodes by whether they have an Id.
 * After an insert, the resulting NodeId is written back onto each node's columns so that later
 * column saves can reference it. Failures inside the try blocks are reported through
 * GeneralExceptionHandling with the optional owner form and turned into a false result.
 */
using AutoMapper;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.ERD;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Erd.Services
{
    public class ErdNodeManager : IErdNodeManager
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMapper mapper;

        public ErdNodeManager(IUnitOfWork unitOfWork, IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
        }

        /// <summary>
        /// Inserts and updates both always run, even if the first call fails, and the result is
        /// true only when both succeed. An empty input gives two calls that do nothing.
        /// </summary>
        public bool InsertOrUpdateNode(IEnumerable<Node> nodes, Form owner = null)
        {
            var newNodes = nodes.Where(node => node.Id == null).ToList();
            var nodesToUpdate = nodes.Where(node => node.Id != null).ToList();

            var inserted = InsertNodes(newNodes, owner);
            var updated = UpdateNodes(nodesToUpdate, owner);

            return inserted && updated;
        }

        /// <summary>
        /// mappedNodes is indexed in step with nodes, so the loop below relies on the mapper
        /// keeping both order and count.
        /// </summary>
        public bool InsertNodes(IList<Node> nodes, Form owner = null)
        {
            try
            {
                var mappedNodes = mapper.Map<IList<ErdNodes>>(nodes);

                // The filter checks AreaId and TableId separately, so it can also load rows that
                // match only one of the two ids for any given node.
                var existingNodes = unitOfWork.ErdNode.Query().Where(node => mappedNodes.Select(mappedNode => mappedNode.AreaId).Contains(node.AreaId) &&
                                                                             mappedNodes.Select(mappedNode => mappedNode.TableId).Contains(node.TableId)).ToList();

                // A mapped node is skipped only when a single stored row has both its AreaId and
                // its TableId.
                var newNodesToInsert = mappedNodes.Where(node => !existingNodes.Any(existingNode => existingNode.AreaId == node.AreaId
                                                                    && existingNode.TableId == node.TableId));
                unitOfWork.ErdNode.InsertRange(newNodesToInsert);

                unitOfWork.Save();

                //well ErdNode does not exists and it is created in InsertRange so we should update data on referencing object
                for (int i = 0; i < nodes.Count; i++)
                {
                    // A node already stored for the same area and table gives its columns the
                    // stored NodeId. Otherwise the columns take the NodeId held on the mapped
                    // entity as it stands after Save.
                    var storedNode = existingNodes.FirstOrDefault(existingNode => existingNode.AreaId == mappedNodes[i].AreaId
                                                                    && existingNode.TableId == mappedNodes[i].TableId);
                    foreach (var column in nodes[i].Columns)
                    {
                        column.NodeId = storedNode != null ? storedNode.NodeId : mappedNodes[i].NodeId;
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex,
                                                "Error while saving ERD nodes",
                                                owner);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only AreaId, position, width and colour are copied onto the loaded row. TableId and
        /// other fields keep their stored values, and any node whose NodeId has no stored row is
        /// skipped. The mapping and the lookup run before the try, so their exceptions reach the
        /// caller and not the handler.
        /// </summary>
        public bool UpdateNodes(IEnumerable<Node> nodes, Form owner = null)
        {
            var mappedNodes = mapper.Map<IEnumerable<ErdNodes>>(nodes);

            var existingNodes = unitOfWork.ErdNode.Query().Where(node => mappedNodes.Select(n => n.NodeId).Contains(node.NodeId)).ToList();

            try
            {
                foreach (var node in mappedNodes)
                {
                    ErdNodes nodeToUpdate = existingNodes.FirstOrDefault(n => n.NodeId == node.NodeId);
                    if (nodeToUpdate != null)
                    {
                        nodeToUpdate.AreaId = node.AreaId;
                        nodeToUpdate.PosX = node.PosX;
                        nodeToUpdate.PosY = node.PosY;
                        nodeToUpdate.Width = node.Width;
                        nodeToUpdate.Color = node.Color;

                        unitOfWork.ErdNode.Update(nodeToUpdate);
                    }
                }
                unitOfWork.Save();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex,
                                                "Error while saving ERD nodes",
                                                owner);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null or empty id list returns true without touching the store.
        /// </summary>
        public bool DeleteNodes(IEnumerable<int> idsToDelete, Form owner = null)
        {
            if (idsToDelete == null || !idsToDelete.Any())
            {
                return true;
            }

            try
            {
                // Node columns that reference the ids are removed before the nodes themselves, so
                // no column row is left pointing at a deleted node.
                if (unitOfWork.ErdNodeColumn.Query().Where(nodeColumn => idsToDelete.Contains(nodeColumn.NodeId)).Any())
                {
                    unitOfWork.ErdNodeColumn.Query().Where(nodeColumn => idsToDelete.Contains(nodeColumn.NodeId)).DeleteFromQuery();
                }
                unitOfWork.ErdNode.Delete(idsToDelete);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex,
                                                $"Error while deleting ERD nodes.",
                                                owner);
                return false;
            }

            return true;
        }
    }
}
