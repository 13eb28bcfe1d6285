namespace AtvLogicMain
{
    using AtvLogicDataProject.FunctionBlocks;

    /// <summary>
    /// Class to sort all function blocks
    /// </summary>
    internal class FunctionBlockComparer : System.Collections.Generic.IComparer<FunctionBlock>
    {
        /// <summary>
        /// Compare function to sort all function block with their execution order
        /// </summary>
        /// <param name="x">first Function Block to compare</param>
        /// <param name="y">second function block to compare</param>
        /// <returns>0 x = y, 1 x > y, -1 x < y</returns>
        public int Compare(FunctionBlock x, FunctionBlock y)
        {
            // Sorts ascending by ExecuteOrder, so the block with the smallest order comes first.
            // Equal orders compare as 0, and List.Sort is not stable, so ties can come out in any
            // order. A null x or y throws, because FunctionBlockParameter is read without a check.
            if (x.FunctionBlockParameter.ExecuteOrder < y.FunctionBlockParameter.ExecuteOrder)
            {
                return -1;
            }
            else if (x.FunctionBlockParameter.ExecuteOrder > y.FunctionBlockParameter.ExecuteOrder)
            {
                return 1;
            }
            else 
            {
                return 0;
            }
        }
    }

    /// <summary>
    ///  Class describing an and function block, mainly for test purpose
    /// </summary>
    internal class AndFunctionBlock
    {
        /// <summary>
        /// Name of an 'and' function block
        /// </summary>
        public static string Name = "AND";

        /// <summary>
        /// Initializes a new instance of the AndFunctionBlock class.
        /// </summary>
        public AndFunctionBlock()
        {
            // Every input starts true, so a new block outputs true. With all four inputs true the
            // AND is neutral until one of them is cleared.
            this.Input1 = true;
            this.Input2 = true;
            this.Input3 = true;
            this.Input4 = true;
        }

        /// <summary>
        /// Gets or sets Input1 value
        /// </summary>
        public bool Input1 { get; set; }

        /// <summary>
        /// Gets or sets Input2 value
        /// </summary>
        public bool Input2 { get; set; }

        /// <summary>
        /// Gets or sets Input3 value
        /// </summary>
        public bool Input3 { get; set; }

        /// <summary>
        /// Gets or sets Input4 value
        /// </summary>
        public bool Input4 { get; set; }

        /// <summary>
        /// Gets Output calculated from inputs
        /// </summary>
        public bool Output
        {
            get 
            {
                // Output is computed on each read and never stored, so it always matches the
                // current inputs. Any single false input makes it false.
                return this.Input1 && this.Input2 && this.Input3 && this.Input4;
            }
        }

        /// <summary>
        /// Print the current state of an and function block
        /// </summary>
        /// <returns>a string describing the an function block state</returns>
        public string Print()
        {
            // Writes the booleans with their default ToString, giving text such as "Input1 : True,
            // ..., Output : False".
            return string.Format("Input1 : {0}, Input2 : {1}, Input3 : {2}, Input4 : {3}, Output : {4}", 
                                    this.Input1, 
                                    this.Input2, 
                                    this.Input3, 
                                    this.Input4, 
                                    this.Output);
        }
    }

    /// <summary>
    /// Class for the discrete input default definition
    /// </summary>
    internal class DiscreteInput
    {
        /// <summary>
        /// Gets or sets the boolean output value
        /// </summary>
        public bool Output { get; set; }
    }

    /// <summary>
    /// Class for the discrete output default definition
    /// </summary>
    internal class DiscreteOutput
    {
        /// <summary>
        /// Gets or sets Input value
        /// </summary>
        public bool Input { get; set; }
    }

    /// <summary>
    /// Class for the boolean constant default definition
    /// </summary>
    internal class BooleanConstant
    {
        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public bool Value { get; set; }
    }
}
