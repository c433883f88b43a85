using Xunit;

namespace Hypervault_Control.Tests
{
    public class Close_Tests
    {
        [Fact]
        public void Close_Turns_The_Outputs_Off_And_Disconnects()
        {
            Window window = new Window();
            window.Connect();
            window.FSWX.Output_On[1] = window.FSWX.Output_On[2] = 1;
            // Closing the form must turn both outputs off and drop both connections.
            window.Dispose();

            Window.Wait_For(() => window.FSWX.Connections + window.Hypervault.Connections == 0);
            Assert.Equal(0, window.FSWX.Connections);
            Assert.Equal(0, window.Hypervault.Connections);
            Assert.Equal(new double[] { 0, 0, 0 }, window.FSWX.Output_On);
        }
    }
}
