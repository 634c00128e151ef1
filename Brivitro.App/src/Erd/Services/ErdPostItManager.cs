/*
 * Saves diagram post-its by mapping PostIt objects to ErdPostIts entities and inserting or
 * updating them through a unit of work. The sign of the incoming Id decides the path: a missing or
 * negative id is inserted as a new row, and a positive id updates an existing one. Each operation
 * catches its own exceptions, reports them through GeneralExceptionHandling with the owner form,
 * and returns false.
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
    public class ErdPostItManager : IErdPostItManager
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMapper mapper;

        public ErdPostItManager(IUnitOfWork unitOfWork, IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
        }

        /// <summary>
        /// Insert runs before update, both always run, and the result is true only when both
        /// succeed. For example, ids null, -3 and 7 send two post-its to InsertPostIts and one to
        /// UpdatePostIts.
        /// </summary>
        public bool InsertOrUpdatePostIts(IEnumerable<PostIt> postIts, Form owner = null)
        {
            var newPostIts = postIts.Where(postIt => !postIt.Id.HasValue || postIt.Id.Value < 0).ToList();
            var postitsToUpdate = postIts.Where(postIt => postIt.Id.HasValue && postIt.Id.Value > 0).ToList();

            var inserted = InsertPostIts(newPostIts, owner);
            var updated = UpdatePostIts(postitsToUpdate, owner);

            return inserted && updated;
        }

        public bool InsertPostIts(IEnumerable<PostIt> postIts, Form owner)
        {
            try
            {
                var erdPostIts = mapper.Map<IEnumerable<ErdPostIts>>(postIts);
                foreach (var postIt in erdPostIts)
                {
                    // PostItId is reset to 0 on each mapped entity, so no negative incoming id is
                    // passed to InsertRange as a key.
                    postIt.PostItId = 0;
                }

                unitOfWork.ErdPostIt.InsertRange(erdPostIts);
                unitOfWork.Save();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex,
                                                "Error while saving ERD post-its",
                                                owner);
                return false;
            }

            return true;
        }

        public bool UpdatePostIts(IEnumerable<PostIt> postIts, Form owner)
        {
            try
            {
                var mappedPostIts = mapper.Map<IEnumerable<ErdPostIts>>(postIts);

                // Stored rows are loaded in one query by the incoming ids, and a post-it whose id
                // has no stored row is skipped without an error.
                var erdPostIts = unitOfWork.ErdPostIt.Query().Where(x => postIts.Select(y => y.Id).Contains(x.PostItId)).ToList();
                foreach (var postIt in mappedPostIts)
                {
                    var erdPostIt = erdPostIts.FirstOrDefault(x => x.PostItId == postIt.PostItId);
                    if (erdPostIt != null)
                    {
                        // Position including depth, size, colour, text and text position are
                        // copied, and other stored fields keep their values.
                        erdPostIt.PosX = postIt.PosX;
                        erdPostIt.PosY = postIt.PosY;
                        erdPostIt.PosZ = postIt.PosZ;
                        erdPostIt.Color = postIt.Color;
                        erdPostIt.Width = postIt.Width;
                        erdPostIt.Height = postIt.Height;
                        erdPostIt.Text = postIt.Text;
                        erdPostIt.TextPosition = postIt.TextPosition;
                        unitOfWork.ErdPostIt.Update(erdPostIt);
                    }
                }
                unitOfWork.Save();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex,
                                                "Error while saving ERD post-its",
                                                owner);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike node deletion, the ids go straight to the repository, with no null or empty check
        /// here.
        /// </summary>
        public bool DeletePostIts(IEnumerable<int> ids, Form owner = null)
        {
            try
            {
                unitOfWork.ErdPostIt.Delete(ids);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex,
                                                $"Error while deleting the ERD post-its:",
                                                owner);
                return false;
            }

            return true;
        }
    }
}
