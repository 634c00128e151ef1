/*
 * Builds a synthetic directory-like node named "root" that has no size or modification time. Its
 * children are the list of nodes passed to the constructor, so any flat set of objects can be
 * shown under a single root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.Helpers.CloudStorage;

namespace Brivitro.App.Helpers.CloudStorage;

public class FileLikeNodeDynamicRootNode : FileLikeNode
{
    private readonly List<FileLikeNode> children;

    public FileLikeNodeDynamicRootNode(IReadOnlyList<FileLikeNode> objects)
    {
        // This copies the list, so later changes to the caller's list do not change the children.
        children = objects.ToList();        
    }

    public override long? Size => null;

    public override string Name => "root";

    public override DateTime? LastModified => null;

    public override IReadOnlyList<FileLikeNode> Children => children;

    public override bool IsDirectoryLike => true;
}
