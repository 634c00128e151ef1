/*
 * Fills "{@CUSTOM_PARAMETER_<name>}" placeholders by plain text substitution, either in a
 * command's text or in a string, instead of through a bound parameter.
 */
using Brivitro.Helpers.Extensions;
using System;
using System.Data.Common;
using Brivitro.DataSources.Common.Models;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Log.Execution;
using Microsoft.Data.SqlClient;

namespace Brivitro.DataSources.DbConnection.Support.Extensions
{
    public static class DbCommandCustomParametersExtensions
    {
        public static DbCommand AddCustomParameter(this DbCommand command, string name, string value)
        {
            command.CommandText = command.CommandText.Replace("{@CUSTOM_PARAMETER_" + name + "}", value.ToString());
            return command;
        }
        
        public static string AddCustomParameter(this string command, string name, string value)
        {
            command = command.Replace("{@CUSTOM_PARAMETER_" + name + "}", value.ToString());
            return command;
        }
    }
}
