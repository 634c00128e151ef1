/*
 * Provides app-side helpers over the shared object type and subtype enums. One picks a 16-pixel
 * icon from the resource manager for a type and subtype pair, falling back to the type's icon. The
 * other lists the subtypes available for a type, sorted by label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Brivitro.App.Tools;
using Brivitro.App.Helpers.Resources;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectSubtypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Enums
{
    public class ObjectSubtypeEnum
    {
        public static Image TypeToImage(ObjectType type, ObjectSubtype subtype, bool isUserDefined = true)
        {
            // Resource names are the lower-cased subtype key plus "_user_16" for user-defined
            // objects or "_16" otherwise.
            string resourceName = isUserDefined ? SharedObjectSubtypeEnum.TypeToString(type, subtype).ToLower() + "_user_16" : SharedObjectSubtypeEnum.TypeToString(type, subtype).ToLower() + "_16";

            var image = ResourcesHelper.GetResourceImage(Brivitro.Resources.Resources.ResourceManager, resourceName);
            // When no image exists for the subtype, retries with the key produced for the type
            // with a null subtype; the result can still be null if that resource is missing too.
            if (image == null)
            {
                resourceName = isUserDefined ? SharedObjectSubtypeEnum.TypeToString(type, null).ToLower() + "_user_16" : SharedObjectSubtypeEnum.TypeToString(type, null).ToLower() + "_16";
                image = ResourcesHelper.GetResourceImage(Brivitro.Resources.Resources.ResourceManager, resourceName);
            }

            return image;
        }

        public static List<Subtype> GetSubtypes(ObjectType type)
        {
            var subtypes = new List<Subtype>();
            if (SharedObjectSubtypeEnum.classTypeMap.TryGetValue(type, out var fitSubtypes))
            {
                foreach (var subtype in fitSubtypes)
                {
                    subtypes.Add(new Subtype(type, subtype));
                }
            }
            else
            {
                // Types without an entry in classTypeMap get a single entry built from their
                // default subtype.
                subtypes.Add(new Subtype(type, SharedObjectSubtypeEnum.GetDefaultByMainType(type)));
            }

            // Sorted by display name, so the order follows the labels rather than the enum values.
            return subtypes.OrderBy(x => x.DisplayName).ToList();
        }
    }
}
