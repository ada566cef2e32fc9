/*
 * Checks the connector's parts that need no server (endpoint normalising, TaskPath stepping and
 * the missing-file check) and how a call fails when no server answers the endpoint.
 */
using System.Collections.Generic;
using Xunit;

namespace beldeVan.Tests
{
    public class PSTeamConnectorTests
    {
        /// <summary>
        /// A missing scheme, including a bare '//', becomes http, trailing slashes go, and the
        /// service file path is cut back to the site root while https stays.
        /// </summary>
        [Theory]
        [InlineData("localhost/psteam", "http://localhost/psteam")]
        [InlineData("//localhost/psteam", "http://localhost/psteam")]
        [InlineData("http://localhost/psteam///", "http://localhost/psteam")]
        [InlineData("https://localhost/psteam/WebServices/PSTeamSecureService.svc", "https://localhost/psteam")]
        public void EndPoint_IsNormalised(string a_given, string a_endPoint)
        {
            PSTeamConnector connector = new PSTeamConnector(a_given);

            Assert.Equal(a_endPoint, connector.EndPoint);
        }

        [Fact]
        public void TaskPath_WalksItsStepsOnce_AndResets()
        {
            PSTeamConnector.TaskPath path = new PSTeamConnector.TaskPath(new List<string> { "shoes#0", "shoes#5" });

            // A new path stands before its first step: not valid, with Current empty; MoveNext
            // gives true once per step, then keeps giving false. EndsWith ignores case.
            Assert.False(path.IsValid());
            Assert.Equal(string.Empty, path.Current);
            Assert.True(path.MoveNext());
            Assert.Equal("shoes#0", path.Current);
            Assert.True(path.MoveNext());
            Assert.False(path.MoveNext());
            Assert.False(path.MoveNext());
            Assert.False(path.IsValid());
            Assert.True(path.EndsWith("SHOES#5"));

            // The clone steps on its own, so reversing it leaves the original's order, and Reset
            // rewinds; a path without a list cannot be reset.
            PSTeamConnector.TaskPath clone = path.Clone();
            clone.Reverse();
            Assert.True(path.Reset());
            Assert.True(path.MoveNext());
            Assert.Equal("shoes#0", path.Current);
            Assert.True(clone.EndsWith("shoes#0"));
            Assert.False(new PSTeamConnector.TaskPath(null).Reset());
        }

        [Fact]
        public void SaveDocument_OfAMissingFile_FailsWithTheFileNamed()
        {
            PSTeamConnector connector = new PSTeamConnector("http://localhost/psteam");
            string taskCode;

            // The missing file decides the result, FAILED_CALL_METHOD with the path named, rather
            // than an authentication failure.
            PSTeamConnector.ErrorCode code = connector.SaveDocument("/tmp/no-such-model.stl",
                new DocumentInfo("Shoes#12"), null, null, out taskCode);

            Assert.Equal(PSTeamConnector.ErrorCode.FAILED_CALL_METHOD, code);
            Assert.Equal("Specified file /tmp/no-such-model.stl does not exist.", connector.LastError);
        }

        [Fact]
        public void GetDocumentInfo_WithNoServer_FailsAuthentication()
        {
            PSTeamConnector connector = new PSTeamConnector("http://localhost/psteam");
            DocumentInfo root = new DocumentInfo("#0");

            // With nobody logged on the error names the user as <unknown>, and a newline separates
            // this line from the details.
            Assert.Equal(PSTeamConnector.ErrorCode.FAILED_AUTH, connector.GetDocumentInfo(ref root, false));
            Assert.StartsWith("Failed Authentication for user <unknown> at http://localhost/psteam.\n", connector.LastError);
            Assert.False(connector.WasAuthenticated);

            // Another service type gets a client of its own: it fails on its binding, not on the
            // client that was already tried.
            connector.ServiceType = "Windows";
            Assert.Equal(PSTeamConnector.ErrorCode.FAILED_AUTH, connector.GetDocumentInfo(ref root, false));
            Assert.EndsWith("contract 'PSTeamSecureService' allows.", connector.LastError);
        }
    }
}
