// Stand-in for the school portal: starts it (http://localhost:5080 unless --urls says otherwise).
Portal.PortalApp.Build(args).Run();
