using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Enumerations;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.ViewModels;
using ZenreNor.Mobile.Modules.Radiology.Utilities;
using ZenreNor.Mobile.Modules.Radiology.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.NodeTree
{
    /// <summary>
    /// The node tree jobs on the request tree of Radiology's draft function request (NodeTree records of data.json): the
    /// top node Cardiologie with ECG and Holter, the request's item Inspanningstest, the search for "hol".
    /// </summary>
    [Collection(AppFixture.Collection)]
    public sealed class NodeTreeTests : IDisposable
    {
        private readonly AppFixture _app;

        public NodeTreeTests(AppFixture app)
        {
            _app = app;
            _app.SelectPatient("1000001");
        }

        public void Dispose() => _app.Home();

        private INodeTreeContextObject FunctionRequest()
        {
            var request = _app.Open<FunctionRequestViewModel>("FunctionRequest/FunctionRequestView", new HiXObjectReference("ORDERCOM_ORDER", "WF1"), new HiXObjectReference("RONTGEN_RONTAADF", "FD1"));
            _app.Do("wait 15 Klinisch (K2)");
            return (INodeTreeContextObject)request.FunctionRequest;
        }

        /// <summary>The function request's Proceed, as the app opens the tree (NodeTree/ShowNodeTreeView).</summary>
        private string Proceed()
        {
            FunctionRequest();
            return _app.Do("type 6 Ritmestoornis?", "Proceed", "wait 15 Holter");
        }

        [Fact]
        public void NodeTreeViewShowsTheTopNodesWithTheirNodes()
        {
            var tree = _app.Open<NodeTreeViewModel>("NodeTree/NodeTreeView", FunctionRequest(), new FunctionNodeServiceCallersHolder());
            _app.Do("wait 15 Holter");
            Assert.Equal("Cardiologie", ((ZenreNor.Mobile.Core.Data.ObjectModel)tree.TopNodes.Single())["Description"].DisplayValue);
            // Inspanningstest, which the tree does not show, counts beside the checked nodes (a node that a test added to the
            // request stays on it).
            Assert.Equal(1 + tree.TopNodes.Single().SubNodes.Count(node => node.NodeSelection == NodeSelection.Selected), tree.NumberOfNodesSelected);
        }

        [Fact]
        public void ProceedingTheRequestOpensItsTreeWhereATapSelectsANode()
        {
            string tree = Proceed();
            Assert.Matches(@"Cardiologie\s+\[\d+\] \[ \] \(checkbox\) \(disabled\)\s+\[\d+\] ECG \(button\)", tree);
            int selected = int.Parse(Regex.Match(tree, @"(\d+)\s+\[\d+\] Selected").Groups[1].Value);
            Assert.Matches(@"\[x\] \(checkbox\) \(disabled\)\s+\[\d+\] Holter \(button\)[\s\S]*Echocardiografie \(button\)\s+" + (selected + 1), _app.Do("Holter"));
            // Its OK while the server is down adds nothing to the request: the tree stays open with the tap (it closed as if saved).
            _app.Server(false);
            string failed;
            try
            {
                failed = _app.Do("OK");
            }
            finally
            {
                _app.Server(true);
            }
            Assert.Matches(@"\[x\] \(checkbox\) \(disabled\)\s+\[\d+\] Holter \(button\)", failed);
        }

        [Fact]
        public void SelectedListsTheRequestsItems()
        {
            Assert.IsType<NodeTreeSelectedNodesViewModel>(_app.Run("NodeTree/NodeTreeSelectedNodesView", FunctionRequest(), new FunctionNodeServiceCallersHolder(), null));
            Assert.Contains("Inspanningstest", _app.Do("wait 15 Inspanningstest"));
            _app.SelectPatient("1000001");
            Proceed();
            Assert.Contains("Inspanningstest", _app.Do("Selected", "wait 15 Inspanningstest"));
        }

        [Fact]
        public void SearchFindsANodeAndAddsItToTheRequestWhereItStaysSelected()
        {
            Assert.IsType<SearchNodeTreeViewModel>(_app.Run("NodeTree/SearchNodeTreeView", FunctionRequest(), new FunctionNodeServiceCallersHolder()));
            _app.SelectPatient("1000001");
            Proceed();
            // A typed text finds the nodes that hold it, and no other.
            Assert.DoesNotContain("Echocardiografie", _app.Do("Search", "wait 5 search", "type 1 olte", "enter 1", "wait 15 Holter"));
            Assert.Contains("Echocardiografie", _app.Do("type 1 echo", "enter 1", "wait 15 Echocardiografie"));
            Assert.Contains("Echocardiografie has been added.", _app.Do("Echocardiografie", "wait 15 has been added"));

            // The request keeps the node: opened again from the request, its tree checks it and "Selected" lists it beside the request's item.
            Assert.Matches(@"\[x\] \(checkbox\) \(disabled\)\s+\[\d+\] Echocardiografie \(button\)", _app.Do("back", "wait 15 Vraagstelling", "Proceed", "wait 15 Holter"));
            string selected = _app.Do("Selected", "wait 15 Inspanningstest");
            Assert.Contains("Echocardiografie", selected);
            // Removed there, it is gone (the server answered no delete: "Something went wrong deleting the node").
            Assert.DoesNotContain("Echocardiografie", _app.Do(Regex.Match(selected, @"Echocardiografie\s+\[(\d+)\] Remove").Groups[1].Value, "wait 15 Inspanningstest"));
        }
    }
}
