/*
 * Runs dotted-path queries against one fixed XML tree and compares the flattened results: a hit
 * prints its arrow-joined route and value, a miss prints the route up to the missing name.
 */
using System.Linq;
using System.Xml.Linq;
using RenreVex.CodePlus.Extensions;
using Xunit;

namespace RenreVex.CodePlus.Tests
{
    public class XmlExtensionTests
    {
        /// <summary>
        /// database-main has both host and hostname attributes so exact and wildcard attribute
        /// names can be told apart.
        /// </summary>
        private static readonly XElement Config = XElement.Parse(
            "<config><servers><server name=\"alpha\"><port>80</port></server><server name=\"beta\"><port>8080</port></server></servers>" +
            "<database-main host=\"localhost\" hostname=\"db\" /></config>");

        private static string[] Find(string path)
        {
            return Config.FindObjects(path).Items.Select(i => i.IsSuccess ? i.Route + "=" + i.Value : i.Route).ToArray();
        }

        [Fact]
        public void FindObjects_FollowsPlainWildcardFanOutAndAttributeSteps()
        {
            FindResult result = Config.FindObjects("config.servers[].port");
            Assert.Equal("config.servers[].port", result.NodePath);
            // [] fans out to every child of servers, and routes name the real elements, joined by
            // ->.
            Assert.Equal(new[] { "config->servers->server->port=80", "config->servers->server->port=8080" }, Find("config.servers[].port"));
            Assert.Equal(new[] { "config->servers->server=alpha", "config->servers->server=beta" }, Find("config.servers[].$name"));
            Assert.Equal(new[] { "config->database-main=localhost" }, Find("config.data*.$host"));
            // *name matches hostname but not host, so only db is found.
            Assert.Equal(new[] { "config->database-main=db" }, Find("config.database-main.$*name"));
            Assert.Equal(new[] { "config->servers->server->port=80", "config->servers->server->port=8080" }, Find("config.serv*[].port"));
            Assert.Same(Config, Config.FindObjects("config").Items.Single().Node);
        }

        [Fact]
        public void FindObjects_ReportsAMissWhereTheSearchStopped()
        {
            Assert.Equal(new[] { "config->missing(NotFound)" }, Find("config.missing"));
            // Each fanned-out branch reports its own miss, but a missing node before [] stops the
            // search once.
            Assert.Equal(new[] { "config->servers->server->nope(NotFound)", "config->servers->server->nope(NotFound)" }, Find("config.servers[].$nope"));
            Assert.Equal(new[] { "config->nothing(NotFound)" }, Find("config.nothing[].port"));

            FindItem miss = Config.FindObjects("config.servers.$nope").Items.Single();
            Assert.False(miss.IsSuccess);
            Assert.Null(miss.Node);
            Assert.Equal("nope", miss.Exception.NodeName);
            Assert.Same(Config.Element("servers"), miss.Exception.Element);
            // The exception keeps the missing name and the element where the search stopped, and
            // its message joins them.
            Assert.Equal("Failed to find node [nope] in path [config->servers].", miss.Exception.Message);
        }

        [Fact]
        public void GetRoute_JoinsTheElementNamesFromTheRoot()
        {
            XElement port = Config.Element("servers").Element("server").Element("port");
            Assert.Equal("config->servers->server->port", port.GetRoute());
            // An attribute's route ends at its owning element, and the separator can be chosen.
            Assert.Equal("config/servers/server", port.Parent.Attribute("name").GetRoute("/"));
        }
    }
}
