// Stand-in for the IxleLix API server (the real one is not available): it answers the app's data
// services from seed.json, runs the SignalR hub "hubs/radio", and serves placeholder images and
// generated audio. See ApiHost.Build for the routes.
using IxleLix.Api;

var app = ApiHost.Build(args);
app.Run();
