using System;

using ParametersManager.Valorizations.Parameters;

namespace ATH2xxDriveV1DeviceServices.Common
{
    /// <summary>
    /// Class which stores couples parameter/address.
    /// </summary>
    internal class ParamsAddresses
    {
        /// <summary>
        /// Parallel arrays: addresses[i] belongs to parameters[i]; a removed entry leaves a null
        /// parameter and a zero address in its slot.
        /// </summary>
        ushort[] addresses;

        IParameter[] parameters;

        /// <summary>
        /// Number of non-null entries, not the array length.
        /// </summary>
        int count;

        /// <summary>
        /// -1 means the arrays may grow; any other value stops growth so only free slots can be
        /// reused.
        /// </summary>
        int maxSize;
        
        public ParamsAddresses(ushort[] addresses, IParameter[] parameters)
            : this(addresses, parameters, -1)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="addresses">Addresses.</param>
        /// <param name="parameters">Parameters.</param>
        public ParamsAddresses(ushort[] addresses, IParameter[] parameters, int maxSize)
        {
            this.addresses = addresses;
            this.parameters = parameters;
            // Assumes every parameter is non-null at construction, since null entries count as
            // free slots.
            count = parameters.Length;
            this.maxSize = maxSize;
        }

        public ushort[] Addresses
        {
            get { return addresses; }
        }

        /// <summary>
        /// Getter of a parameter
        /// </summary>
        /// <param name="index">Index of the parameter</param>
        /// <returns>The parameter</returns>
        public IParameter GetParameter(int index)
        {
            return parameters[index];
        }

        /// <summary>
        /// Remove a parameter if it belongs to this instance.
        /// </summary>
        /// <param name="paramToRemove">The parameter to remove.</param>
        /// <returns>True if it was a success. Else False.</returns>
        public bool RemoveOneParam(IParameter paramToRemove)
        {
            // Only the first matching slot is cleared; a parameter stored twice needs two calls.
            int index = Array.IndexOf<IParameter>(parameters, paramToRemove);
            bool result;

            // Parameter does not belongs to this instance.
            if ((index == -1) || (index == int.MaxValue))
            {
                result = false;
            }
            // Parameter belongs to this instance.
            else
            {
                this.parameters[index] = null;
                addresses[index] = 0;
                count--;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Add a parameter if is not already belongs to this instance.
        /// </summary>
        /// <param name="paramToAdd">The parameter to add.</param>
        /// <param name="address">The address of the parameter.</param>
        /// <returns>True if it was a success. Else False.</returns>
        public bool AddOneParameterIfPossible(IParameter paramToAdd, ushort address)
        {
            bool isSuccess = false;

            // Reuses the first free slot, a null parameter, before growing. The add does not check
            // whether the parameter is already present.
            int index = Array.IndexOf<IParameter>(this.parameters, null);

            if ((index != -1) && (index != int.MaxValue))
            {
                isSuccess = true;
                ++count;
                parameters[index] = paramToAdd;
                this.addresses[index] = address;
            }
            else if (this.maxSize == -1)
            {
                ++count;
                // Growth resizes both arrays to count; this only matches the array length when
                // there are no free slots left.
                Array.Resize<IParameter>(ref this.parameters, count);
                Array.Resize<ushort>(ref this.addresses, count);
                parameters[count - 1] = paramToAdd;
                this.addresses[count - 1] = address;
                isSuccess = true;
            }

            return isSuccess;
        }
    }
}
