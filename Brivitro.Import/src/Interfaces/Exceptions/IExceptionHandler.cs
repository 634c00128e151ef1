/*
 * Extends IImportExceptionHandler with three Handle overloads: a plain one, one with extra text,
 * and one that picks a handling method and returns an IHandlingResult.
 */
using System;
using Brivitro.Import.Interfaces;
using Brivitro.Shared.Tools.Exceptions;

namespace Brivitro.Import.Interfaces.Exceptions;

public interface IExceptionHandler : IImportExceptionHandler
{
    void Handle(Exception ex, object owner = null);
    void Handle(Exception ex, string info, object owner = null);

    IHandlingResult Handle(Exception ex, HandlingMethodEnumeration.HandlingMethod handlingMethod,
        bool isRepositoryConnection = true, object owner = null);
}
