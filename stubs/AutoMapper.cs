// Stands in for Volo.Abp.AutoMapper and Volo.Abp.ObjectMapping: one IObjectMapper over AutoMapper, built at start
// from the profiles that the modules add through AbpAutoMapperOptions.AddMaps.
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.Internal;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.ObjectMapping
{
    public interface IObjectMapper
    {
        TDestination Map<TSource, TDestination>(TSource source);
        TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpAutoMapperServiceCollectionExtensions
    {
        /// <summary>
        /// One mapper serves every context here.
        /// </summary>
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) => services;
    }
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperModule : AbpModule
    {
        // Builds the mapper, so a profile that fails its check stops the start.
        public override void OnApplicationInitialization(ApplicationInitializationContext context) =>
            context.ServiceProvider.GetRequiredService<IObjectMapper>();
    }

    public class AbpAutoMapperOptions
    {
        public List<Action<IMapperConfigurationExpression>> Configurators { get; } = new();
        public List<Type> ValidatedProfiles { get; } = new();

        /// <summary>
        /// Adds the profiles of TModule's assembly; validate checks that each of their maps fills every destination member.
        /// </summary>
        public void AddMaps<TModule>(bool validate = false)
        {
            var assembly = typeof(TModule).Assembly;
            Configurators.Add(c => c.AddMaps(assembly));
            if (validate)
            {
                ValidatedProfiles.AddRange(assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Profile)) && !t.IsAbstract));
            }
        }
    }

    public class AutoMapperObjectMapper : IObjectMapper, ISingletonDependency
    {
        private readonly IMapper _mapper;

        public AutoMapperObjectMapper(IOptions<AbpAutoMapperOptions> options)
        {
            var configuration = new MapperConfiguration(c => options.Value.Configurators.ForEach(a => a(c)));
            // A profile's name is its type's full name.
            options.Value.ValidatedProfiles.ForEach(p => configuration.Internal().AssertConfigurationIsValid(p.FullName));
            _mapper = configuration.CreateMapper();
        }

        public TDestination Map<TSource, TDestination>(TSource source) => _mapper.Map<TSource, TDestination>(source);

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) => _mapper.Map(source, destination);
    }
}
